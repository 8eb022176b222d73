/*
 * Grants free coins when the real balance cannot cover the minimum total bet and the player's
 * segment has the PlayOnLowBetWheel feature. Execute returns false when no grant is attempted or
 * the service grants nothing, and true once coins are credited. An overlay covers the flow while
 * the coin request and the reward popup's asset download run side by side. The coins are added to
 * the real balance silently, DecreaseDelta is called with the grant on every path that credited
 * coins, and a coin fly animation is published only after the popup closes on a live controller.
 */
using System.Threading.Tasks;
using EventBus;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.Machines.PlayOnLowBet.Service;
using BRITEVEX.Machines.PlayOnLowBet.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using XLog;

namespace BRITEVEX.Machines.PlayOnLowBet.Command
{
    public class GetCoinsForMinBetCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(PlayOnLowBetConstants.PlayOnLowBetLogTag);
        private readonly IPlayOnLowBetService _playOnLowBetService;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IUIFactory _uiFactory;
        private readonly IBalanceProvider _balanceProvider;
        private readonly IFeatureProvider _featureProvider;
        private readonly IBalanceUpdater _balanceUpdater;
        private readonly IEventBusPublisher _eventBusPublisher;

        public GetCoinsForMinBetCommand(
            IPlayOnLowBetService playOnLowBetService,
            IRemoteAssetsHandler assetsHandler,
            IOverlayFactory overlayFactory,
            IUIFactory uiFactory,
            IBalanceProvider balanceProvider,
            IFeatureProvider featureProvider,
            IBalanceUpdater balanceUpdater,
            IEventBusPublisher eventBusPublisher)
        {
            _playOnLowBetService = playOnLowBetService;
            _assetsHandler = assetsHandler;
            _overlayFactory = overlayFactory;
            _uiFactory = uiFactory;
            _balanceProvider = balanceProvider;
            _featureProvider = featureProvider;
            _balanceUpdater = balanceUpdater;
            _eventBusPublisher = eventBusPublisher;
        }

        public async Task<bool> Execute(IControllerBase parentController, double minTotalBet)
        {
            // Example: a real balance of 100 against a minTotalBet of 250 fails the balance check,
            // so the feature flag decides. A balance equal to the minimum counts as enough and
            // returns false at once.
            if (HasEnoughForLowestBet(minTotalBet)
                || !_featureProvider.IsSegmentIdEnabled(GameFeature.PlayOnLowBetWheel))
            {
                return false;
            }

            // The overlay is disposed only when the task returned by ShowRewardPopup completes,
            // so it covers the whole flow.
            using (_overlayFactory.Show(parentController.ViewContext))
            {
                return await ShowRewardPopup(parentController);
            }
        }

        private async Task<bool> ShowRewardPopup(IControllerBase parentController)
        {
            Log.Info("Not enough coins for min bet requesting coins");
            // The asset download starts before the coin request is awaited, so both proceed at
            // once; the later wait is bounded by the default timeout and the controller's stop
            // token.
            _assetsHandler.RequestResources("min_bet_reward_popup");
            double coinsGranted = await _playOnLowBetService.RequestCoins();
            bool isAssetsLoaded = await _assetsHandler.WaitWithCancellationWithTimeout(
                "min_bet_reward_popup",
                parentController.StopToken,
                _assetsHandler.DefaultDownloadTimeout);

            // A grant of zero or a negative amount counts as none, so nothing is credited and no
            // popup is shown.
            if (coinsGranted <= double.Epsilon)
            {
                Log.Info("ROOM. No coins granted");
                return false;
            }

            // Coins are credited before any popup work, so the player keeps the grant even if the
            // popup is skipped below.
            _balanceProvider.Balance.SetRealBalanceSilent(
                _balanceProvider.Balance.RealBalance + coinsGranted,
                coinsGranted);

            // Missing assets or a stopped controller skip the popup but still call DecreaseDelta
            // and return true, because the coins are already credited.
            if (!isAssetsLoaded || parentController.StopToken.IsCancellationRequested)
            {
                Log.Info($"AssetsLoaded: {isAssetsLoaded}, controller Alive: {parentController.StopToken.IsCancellationRequested}");
                _balanceUpdater.DecreaseDelta(coinsGranted);
                return true;
            }

            LowBetRewardPopup popup = await _uiFactory.CreateAndInitializeAsync<LowBetRewardPopup>(parentController.StopToken);
            if (popup == null || parentController.StopToken.IsCancellationRequested)
            {
                Log.Info($"Popup is null: {popup == null}, controller Alive: {parentController.StopToken.IsCancellationRequested}");
                _balanceUpdater.DecreaseDelta(coinsGranted);
                return true;
            }

            popup.SetCoins(coinsGranted);
            
            await parentController.ShowPopup(popup);
            // DecreaseDelta runs after the popup closes, whatever the outcome. The animation
            // starts from the popup's coin node and is published only if the controller is still
            // running.
            _balanceUpdater.DecreaseDelta(coinsGranted);
            if (!parentController.StopToken.IsCancellationRequested)
            {
                _eventBusPublisher.Publish(
                    "BRITEVEX.Arena:Coins",
                    "StartCoinsAnimation",
                    CoinsFlyAnimationSettingsFactory.DefaultFromNode(popup.CoinAnimationStartNode));
            }

            return true;
        }

        private bool HasEnoughForLowestBet(double minBet)
        {
            Log.Info($"Has Enough For Min Bet? Real balance = {_balanceProvider.Balance.RealBalance}, min bet = {minBet}");
            return _balanceProvider.Balance.RealBalance >= minBet;
        }
    }
}
