/*
 * Collects a daily treat bonus on the server, then runs a follow-up flow chosen from the first
 * reward SKU in the response. Execute shows an overlay only while the collect request runs. It
 * returns false when the response is null, and true once the follow-up flow has finished without
 * cancellation. The follow-ups are a coin fly animation with a balance update, a pachinko game, a
 * refresh of active boosters or a gem fly animation; other SKUs get no follow-up.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.Model;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Boosters.API.Service;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.Collections.API.Gift;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup.Contract;
using BRITEVEX.Pachinko.API.Model;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Extension;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using XLog;

namespace BRITEVEX.MyDailyTreat.Command
{
    /// <summary>
    /// Command that makes a request to server to collect the MyDailyTreat reward and then shows specific flows based on the reward type
    /// </summary>
    public class MyDailyTreatGiftCollectionCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("MyDailyTreatGiftCollectionCommand");

        private readonly IUserBonusService _bonusService;
        private readonly IEventBusService _eventBusService;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IBalanceProvider _balanceProvider;
        private readonly GenericCommandProxy _genericCommandProxy;
        private readonly IBoostersService _boostersService;
        private readonly ICommandFactory _commandFactory;

        public MyDailyTreatGiftCollectionCommand(IUserBonusService bonusService, IEventBusService eventBusService,
            IOverlayFactory overlayFactory, IBalanceProvider balanceProvider, GenericCommandProxy genericCommandProxy,
            IBoostersService boostersService, ICommandFactory commandFactory)
        {
            _bonusService = bonusService;
            _eventBusService = eventBusService;
            _overlayFactory = overlayFactory;
            _balanceProvider = balanceProvider;
            _genericCommandProxy = genericCommandProxy;
            _boostersService = boostersService;
            _commandFactory = commandFactory;
        }
        
        public async Task<bool> Execute(string bonusId, IMyDailyTreatCollectRewardPlaceholders placeholders, IControllerBase controllerBase, CancellationToken stopToken)
        {
            CollectUserBonusResponse collectUserBonusResponse;
            
            // The using block disposes the overlay when it ends, including when the cancellation
            // check throws, so the overlay does not stay up after a cancelled collect.
            using (_overlayFactory.Show(controllerBase.ViewContext))
            {
                collectUserBonusResponse = await _bonusService.Collect(bonusId, BonusTypeId.DailyTreats, true);
                stopToken.ThrowIfCancellationRequested();
            }

            // A null response is the failure case: it is logged and reported as false, and no
            // reward flow runs.
            if (collectUserBonusResponse == null)
            {
                Log.Error("Bonus collection failed.");
                return false;
            }
            
            await SpecificRewardsFlows(collectUserBonusResponse, placeholders, controllerBase, stopToken);
            stopToken.ThrowIfCancellationRequested();
            return true;
        }

        #region Specific rewards flows

        private Task SpecificRewardsFlows(CollectUserBonusResponse response, IMyDailyTreatCollectRewardPlaceholders placeholders, IControllerBase controllerBase, CancellationToken stopToken)
        {
            // Only the first result with a non-null SKU unit decides the flow; null entries are
            // skipped, and if none qualify nothing more happens.
            var skuUnitResult = response.SkuUnitResults.FirstOrDefault(sku => sku?.SkuUnit != null);
            if (skuUnitResult != null)
            {
                switch (skuUnitResult.SkuUnit.skuId)
                {
                    // SkuId.NONE goes to the coin flow, which reads the coin amount from the whole
                    // response rather than from this SKU result.
                    case SkuId.NONE:
                        return CollectCoinsFlow(response, placeholders.CoinsStartPoint, stopToken);
                    case SkuId.PACHINKO_CHIPS:
                        return StartPachinkoGame(skuUnitResult, controllerBase, stopToken);
                    // Cash back and loyalty booster rewards only trigger a fetch of the active
                    // boosters, with no animation.
                    case SkuId.CASH_BACK_1X:
                    case SkuId.CASH_BACK_2X:
                    case CollectSkuId.PP_LOYALTY_BOOSTER_1_PERCENT:
                        return _boostersService.GetActiveBoosters(stopToken);
                    case CollectSkuId.GEMS:
                        return CollectGemsFlow(skuUnitResult, placeholders.GemsIndicationPlaceholder, stopToken);
                }
            }

            return Task.CompletedTask;
        }

        private async Task CollectCoinsFlow(CollectUserBonusResponse response, Monosyne.Vector2D coinsStartPoint, CancellationToken stopToken)
        {
            // The balance is raised by the reward before the animation starts, with the same
            // amount passed as the second argument. The finally block calls DecreaseDelta with
            // that amount whether the animation completes, throws or is cancelled.
            var balance = _balanceProvider.Balance;
            var coinsAmount = response.GetCoinRewardAmount();
            balance.SetRealBalanceSilent(balance.RealBalance + coinsAmount, coinsAmount);
            try
            {
                await PlayCoinsAnimation(coinsStartPoint).ThrowIfCancelled(stopToken);
            }
            finally
            {
                balance.DecreaseDelta(coinsAmount);
            }
        }

        private Task CollectGemsFlow(UserBonusSkuUnitResultModel skuUnitResult, Monosyne.Scene.V3.ContainerNode gemsIndicationPlaceholder, CancellationToken stopToken)
        {
            // A missing SKU unit, SKU data or amount gives 0. The gem animation runs only for an
            // amount above double.Epsilon, so an amount of 0 skips it while 5 animates 5.
            var skuData = skuUnitResult.SkuUnit?.skuData?.amount ?? 0;
            if (skuData > double.Epsilon)
            {
                return _commandFactory.Get<SecondCurrency.API.ISecondCurrencyFlyAnimationCommand>().Execute(gemsIndicationPlaceholder, skuData, stopToken);
            }
            
            return Task.CompletedTask;
        }

        private Task StartPachinkoGame(UserBonusSkuUnitResultModel skuUnitResult, IControllerBase controllerBase, CancellationToken stopToken)
        {
            var skuData = skuUnitResult.SkuUnit.skuData.boardId;
            // Forwards the board id, the controller and the stop token to the PlayPachinko command
            // on the PachinkoTopic topic, and completes with that command's task.
            return _genericCommandProxy.Execute("PachinkoTopic", "PlayPachinko",
                new PlayPachinkoParams(controllerBase, stopToken, skuData));
        }

        private async Task PlayCoinsAnimation(Monosyne.Vector2D coinsStartPoint)
        {
            var taskSource = new TaskCompletionSource<Monosyne.Unit>();

            var settings = CoinsFlyAnimationSettingsFactory.DefaultFromWorldPoint(coinsStartPoint);
            // The finish subscription is made before StartCoinsAnimation is published, so a
            // CoinsAnimationFinished event that arrives quickly is not missed. The task source
            // turns that event into an awaitable task.
            var subscription = _eventBusService.SubscribeSimple("BRITEVEX.Arena:Coins", "CoinsAnimationFinished",
                () => { taskSource.SetResult(Monosyne.Unit.Nothing); });
            
            _eventBusService.Publish("BRITEVEX.Arena:Coins", "StartCoinsAnimation", settings);
            
            // ConfigureAwait(false) lets the continuation, including the disposal of the
            // subscription, run off the original context.
            await taskSource.Task.ConfigureAwait(false);
            subscription.Dispose();
        }
        #endregion
    }
}
