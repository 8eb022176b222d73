/*
 * Prepares the view models for the payment screen's reward list. For each chase milestone that has
 * a paid prize, it loads the prize's icon, text and marker images, then stores the finished list
 * in payment storage. It reads the chase state saved under the current chase id, so that state
 * must be loaded before Execute runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Sprite;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.XHunt.Arena.View.Data;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Common.Storage;
using BRITEVEX.XHunt.Payments.Model;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Payments.Storage;

namespace BRITEVEX.XHunt.Payments.Commands
{
    public class XHuntLoadPaymentRewardsCommand : IXHuntLoadPaidRewardsCommand
    {
        private readonly IXHuntStateStorage _stateStorage;
        private readonly IXHuntDynamicAssetProvider _assetProvider;
        private readonly IXHuntCustomSkuIconProvider _skuIconProvider;
        private readonly IXHuntSkuTextProvider _textProvider;
        private readonly IXHuntContext _context;
        private readonly IXHuntPaymentStorageMutator _storageMutator;

        public XHuntLoadPaymentRewardsCommand(IXHuntStateStorage stateStorage,
            IXHuntDynamicAssetProvider assetProvider,
            IXHuntCustomSkuIconProvider skuIconProvider,
            IXHuntSkuTextProvider textProvider,
            IXHuntContext context,
            IXHuntPaymentStorageMutator storageMutator)
        {
            _stateStorage = stateStorage;
            _assetProvider = assetProvider;
            _skuIconProvider = skuIconProvider;
            _textProvider = textProvider;
            _context = context;
            _storageMutator = storageMutator;
        }

        public async Task<bool> Execute(CancellationToken token)
        {
            var rewardViewModeList = new List<XHuntPaymentRewardViewModel>();
            var chase = _stateStorage.GetChaseState(_context.ChaseId);

            // Keeps the milestone order and drops milestones whose prizes are all free.
            var paidRewards = chase.Milestones.Where(p => p.Config.Prizes.Any(f => f.Type == XHuntChaseMilestoneType.Paid)).ToList();

            for (var i = 0; i < paidRewards.Count; i++)
            {
                // Only the first paid prize, and the first SKU unit of its bundle, is shown for
                // each milestone.
                var skuPrize = paidRewards[i].Config.Prizes.First(f => f.Type == XHuntChaseMilestoneType.Paid);
                var skuUnit = skuPrize.Bundle.AllSkuUnits.FirstOrDefault();
                // The icon provider takes an array of (SKU unit, asset name) pairs. A one-element
                // array is built here, carrying the override asset name from the prize's client
                // info, so sprite[0] is this milestone's icon.
                var customSkuInfo = new[] {new {skuUnit, customAssetName = skuPrize.ClientInfo.OverrideImageAssetName}};
                
                // Icons are awaited one milestone at a time. If a call throws or is cancelled
                // through the token, SetRewards is never reached.
                var sprite = await _skuIconProvider.ProvideWithCreate(customSkuInfo.Select(p => Tuple.Create(p.skuUnit, p.customAssetName)).ToArray(), _context.ChaseId, token);
                var skuText = _textProvider.GetSkuText(skuUnit);
                var trailData = new TrailMilestoneIconViewData(sprite[0], skuText);
                
                var backgroundImage = _assetProvider.GetImage("dynamic_tooltip_bg2");
                var milestoneTrueImage = _assetProvider.GetImage("milestone_on");
                var milestoneFalseImage = _assetProvider.GetImage("milestone_off");

                // This uses the same reached rule as the state builder: with 5 steps, a milestone
                // requiring 5 gets milestone_on and one requiring 6 gets milestone_off.
                var milestoneImage = paidRewards[i].Config.StepsRequired <= chase.Steps ? milestoneTrueImage : milestoneFalseImage;
                var paymentViewModel = new XHuntPaymentRewardViewModel(paidRewards[i].Config.StepsRequired, trailData, backgroundImage, milestoneImage);
                rewardViewModeList.Add(paymentViewModel);
            }
            
            // The list is stored once, after every icon has loaded, so this call never hands
            // storage a partly built list.
            _storageMutator.SetRewards(rewardViewModeList);

            return true;
        }
    }
}
