/*
 * Feeds the milestones view with step progress, the milestone list, layout config, scroll
 * direction and per-state icons, all read anew on access by the context's ChaseId. CollectRewards
 * claims a batch of milestone prizes through the user bonus service and records each prize's
 * outcome on the prize itself. GetCoinsReward totals amounts from a prize bundle.
 */
using System.Collections.Generic;
using Monosyne.Sprite;
using System.Linq;
using System.Threading.Tasks;
using SF.Common.Utils;
using SF.Common.View.ParallaxLayout.Data;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Common.Config;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Common.Storage;
using UserBonusModel = BRITEVEX.UserBonuses.API.Model.UserBonuses;


namespace BRITEVEX.XHunt.Arena.Interactor
{
    internal class XHuntArenaMilestonesInteractor : IXHuntArenaMilestonesInteractor
    {
        private readonly IXHuntContext _context;
        private readonly IXHuntStateStorage _storage;
        private readonly IUserBonusService _userBonusService;
        private readonly IXHuntDynamicAssetProvider _assetProvider;
        private readonly IXHuntConfigProvider _configProvider;
        public XHuntArenaMilestonesInteractor(
            IXHuntContext context,
            IXHuntStateStorage storage,
            IUserBonusService userBonusService,
            IXHuntDynamicAssetProvider assetProvider,
            IXHuntConfigProvider configProvider
        )
        {
            _context = context;
            _storage = storage;
            _userBonusService = userBonusService;
            _assetProvider = assetProvider;
            _configProvider = configProvider;
        }

        private XHuntChaseState CurrentChase => _storage.GetChaseState(_context.ChaseId);

        public IEnumerable<XHuntChaseMilestoneState> ChaseMilestones => CurrentChase.Milestones;

        public int ChaseSteps => CurrentChase.Steps;

        public ParallaxLayoutConfig LayoutConfig => _storage.ArenaLayoutConfig;

        public SpriteFrameSheet MilestoneOffIcon
        {
            get { return _assetProvider.GetImage("milestone_off"); }
        }

        public SpriteFrameSheet MilestoneOnIcon
        {
            get { return _assetProvider.GetImage("milestone_on"); }
        }

        public SpriteFrameSheet PointOffIcon
        {
            get { return _assetProvider.GetImage("point_off"); }
        }

        public SpriteFrameSheet PointOnIcon
        {
            get { return _assetProvider.GetImage("point_on"); }
        }

        /// <summary>
        /// Free and paid tooltip backgrounds are separate assets: bg1 backs free milestones and bg2
        /// backs paid ones.
        /// </summary>
        public SpriteFrameSheet MilestoneBgFreeIcon
        {
            get { return _assetProvider.GetImage("dynamic_tooltip_bg1"); }
        }


        public SpriteFrameSheet MilestoneBgPaidIcon
        {
            get { return _assetProvider.GetImage("dynamic_tooltip_bg2"); }
        }

        public bool HasPass => _storage.GetChaseState(_context.ChaseId)
            .HasPass;

        public bool ShowPaymentScreen => _storage.GetChaseState(_context.ChaseId)
            .Config
            .ShowPaymentScreen;

        public ParallaxScrollDirection ScrollDirection => _storage.GetChaseState(_context.ChaseId)
            .Config
            .ScrollDirection;

        /// <summary>
        /// Claims all given prizes in one BatchCollect call and returns one flag per prize, in
        /// input order. A prize counts as collected if any returned entity carries its BonusId, so
        /// prizes sharing a BonusId succeed or fail together. An empty array yields an empty
        /// result.
        /// </summary>
        public async Task<bool[]> CollectRewards(XHuntChaseMilestonePrizeConfig[] prizes)
        {
            // Every prize is reset to Unreached before the request, so prizes stay Unreached if
            // BatchCollect throws.
            prizes.Each(prize => prize.SetRewardState(XHuntChaseMilestoneRewardState.Unreached));

            var ids = prizes
                .Select(prize => prize.Bonus.BonusId)
                .ToArray();

            var entities = await _userBonusService.BatchCollect(ids);
            var success = prizes.Select(prize => false).ToArray();

            for (var i = 0; i < prizes.Length; i++)
            {
                var prize = prizes[i];
                // Example: with prizes for bonuses A and B and a response holding only B, the
                // result is [false, true]; A is marked Failed and B is marked Collected.
                success[i] = entities.Any(resp => resp.BonusId == prize.Bonus.BonusId);

                prize.SetRewardState(success[i] ? XHuntChaseMilestoneRewardState.Collected : XHuntChaseMilestoneRewardState.Failed);
            }

            return success;
        }

        /// <summary>
        /// Sums the Amount data of each SKU unit in the bundle whose SkuId is "0". Other units are
        /// ignored, and a bundle with no such unit returns 0.
        /// </summary>
        public double GetCoinsReward(XHuntChaseMilestonePrizeConfig prize)
        {
            return prize.Bundle.AllSkuUnits
                .Where(sku => sku.SkuId == "0")
                .Sum(sku => sku.GetData<SkuDataAmountModel>().Amount);
        }
    }
}
