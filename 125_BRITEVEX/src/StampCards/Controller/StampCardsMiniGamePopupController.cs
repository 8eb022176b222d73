/*
 * Shows the stamp card mini-game popup for one reward model and completes with Unit.Nothing once
 * the popup is done. On start it checks the model's current game, loads the remote assets under an
 * overlay, builds the presenter and its view, then wires the presenter's play, stop, collect and
 * info events before showing the popup. Play gets a result, either from a known win item or from
 * the mini-game service, and starts shuffling. Stop asks the service to stop and ends shuffling,
 * and collect grants the rewards and closes the view. Every failure goes through RunErrorFlow,
 * which records the game id as failed, shows an error popup and closes the view.
 */
using Monosyne;
using Core;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.AutofacExtensions.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.CoinsFlyAnimation.Api.Command;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using Linq.Extras;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using Monosyne.Scene.V3;
using BRITEVEX.StampCards.FeatureInfo.Command;
using BRITEVEX.StampCards.Command;
using BRITEVEX.StampCards.Model;
using BRITEVEX.StampCards.Services;
using BRITEVEX.StampCards.Storage;
using BRITEVEX.StampCards.View.Reward.Presenter;
using BRITEVEX.StampCards.View.Reward;
using XLog;
using BRITEVEX.SkuHandler.API.Command;
using BRITEVEX.SkuHandler.API.Model;
using Monosyne.Utils;
using System.Threading.Tasks;

namespace BRITEVEX.StampCards.Controller
{
    public class StampCardsMiniGamePopupController : UIControllerWithResultBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StampCardsMiniGamePopupController));

        /// <summary>
        /// These dependencies are injected, while the reward model comes from Parameters and is the
        /// same object later handed to the presenter.
        /// </summary>
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IStampMiniGamesStorage _miniGamesStorage;
        private readonly ICommandFactory _commandFactory;
        private readonly IStampCardsMiniGameService _miniGameService;
        private readonly StampRewardModel _rewardModel;

        /// <summary>
        /// Stays null until InitMiniGamePopup returns a presenter, so ClosePopup and OnStop both
        /// check it before use.
        /// </summary>
        private StampMiniGamePresenter _presenter;

        /// <summary>
        /// Carries the reward model through the controller factory into the constructor.
        /// </summary>
        public class Parameters
        {
            public StampRewardModel StampRewardModel { get; }

            public Parameters(StampRewardModel stampRewardModel)
            {
                StampRewardModel = stampRewardModel;
            }
        }

        public StampCardsMiniGamePopupController(Parameters parameters, IUIFactory uiFactory,
            IOverlayFactory overlayFactory, IRemoteAssetsHandler remoteAssetsHandler,
            IPresenterFactory presenterFactory, IStampMiniGamesStorage miniGamesStorage,
            ICommandFactory commandFactory, IStampCardsMiniGameService miniGameService) : base(uiFactory, overlayFactory)
        {
            _remoteAssetsHandler = remoteAssetsHandler;
            _presenterFactory = presenterFactory;
            _miniGamesStorage = miniGamesStorage;
            _commandFactory = commandFactory;
            _miniGameService = miniGameService;
            _rewardModel = parameters.StampRewardModel;
        }

        public override bool HasFastInitialization => true;

        protected override void OnInitialize()
        {

        }

        /// <summary>
        /// Has two early exits: one when the current game is missing and one when the presenter
        /// cannot be built. Only when both pass does it subscribe to events and show the popup.
        /// </summary>
        protected override async void OnStart()
        {
            // A null game and the shared Empty instance are both treated as missing, and
            // MinigameId is passed on so that RunErrorFlow can record the failure.
            if (_rewardModel.CurrentGame == null || _rewardModel.CurrentGame == StampMiniGameModel.Empty)
            {
                Log.Error($"Can't show Stamp Mini Game popup. Because _rewardModel.CurrentGame is null or Empty. Showing error popup");
                await RunErrorFlow(_rewardModel.MinigameId);
                // Checked again after the await, because the controller may have stopped while the
                // error popup was showing.
                if (IsControllerAlive)
                {
                    Complete(Unit.Nothing);
                }

                return;
            }

            // The overlay covers the asset download and presenter creation, and leaving the using
            // block hides it on the early returns as well.
            using (OverlayFactory.Show(ViewContext))
            {
                _presenter = await InitMiniGamePopup();

                // If the controller stopped during loading, no popup will take the view, so it is
                // disposed here.
                if (!IsControllerAlive)
                {
                    _presenter?.GetView?.Dispose();
                    return;
                }

                // A null presenter covers the failed asset load, where RunErrorFlow has already
                // shown the error popup, so this branch only completes.
                if (_presenter == null)
                {
                    Log.Info("Can't init stamp mini-game popup, presenter == null.");
                    Complete(Unit.Nothing);
                    return;
                }
            }

            // These four handlers are attached only once the presenter exists, and OnStop detaches
            // the same four.
            _presenter.PlayClicked += OnPlayClicked;
            _presenter.StopClicked += OnStopClicked;
            _presenter.CollectClicked += OnCollectClicked;
            _presenter.OnInfoBtnClicked += OnInfoClicked;

            // Complete is delayed until the task from ShowPopup finishes. ClosePopup asks the view
            // to close through DoClose.
            await
                this.ShowPopup(_presenter.GetView, ViewContext);

            if (!IsControllerAlive)
            {
                return;
            }
            Complete(Unit.Nothing);

        }

        /// <summary>
        /// Returns null when the controller stops during the download or when the assets fail to
        /// load. Otherwise it creates the presenter with its view under StopToken.
        /// </summary>
        private async Task<StampMiniGamePresenter> InitMiniGamePopup()
        {
            // Waits for the "stamp_card_mini_game" asset using the handler's default timeout, and
            // StopToken ends the wait when the controller stops.
            var isResourceLoaded = await _remoteAssetsHandler.RequestAndWait("stamp_card_mini_game", StopToken,
                _remoteAssetsHandler.DefaultDownloadTimeout);
            if (!IsControllerAlive)
            {
                return null;
            }

            // The error flow runs here, before null is returned, so the user sees the error popup
            // before OnStart completes the controller.
            if (!isResourceLoaded)
            {
                Log.Error("Can't load Stamp Mini Game popup. Resources not loaded. Showing error popup");
                await RunErrorFlow(_rewardModel.MinigameId);
                return null;
            }

            var parameters = new StampMiniGamePresenterParameters(_rewardModel);

            return await _presenterFactory.CreateWithViewWithParamAsync<StampMiniGamePresenter,
                PaymentPageFaceliftStampMiniGamePopupView, StampMiniGamePresenterParameters>(parameters, StopToken);
        }

        private async void OnInfoClicked()
        {
            await _commandFactory.Get<IStampCardsShowFeatureInfoCommand>().Execute(ViewContext, StopToken);
        }

        /// <summary>
        /// Grants the win item in two steps, coins first and then other rewards, and closes the
        /// popup after both.
        /// </summary>
        private async void OnCollectClicked()
        {
            var winItem = _presenter.GetWinItem;

            // The coin fly animation plays from the presenter's container only when the coin
            // amount is not insignificant.
            if (!winItem.GetCoinsRewardAmount().IsInsignificant())
            {
                await _commandFactory.Get<IShowCoinsFlyFixedAnimationCommand>().Execute(
                    new CoinsFlyFixedAnimationParameters(
                        _presenter.CoinsAnimationContainer,
                        winItem.GetCoinsRewardAmount(),
                        0));

                // The controller may stop while the animation plays. The remaining rewards are
                // then not posted.
                if (!IsControllerAlive)
                {
                    return;
                }
            }

            // Any rewards that are not coins go to the SKU post-processor command. Both null and
            // empty collections skip this step.
            if (!winItem.GetNotCoinsRewards().IsNullOrEmpty())
            {
                await _commandFactory.Get<ISkuHandlerPostProcessorCommand>().Execute(winItem.GetNotCoinsRewards());
            }

            ClosePopup();
        }

        /// <summary>
        /// Any WinItemId other than -1 is taken as a result that is already known and is replayed
        /// without a service call. For example, a WinItemId of 3 becomes new
        /// StampMiniGamePlayModel(3) and shuffling starts at once.
        /// </summary>
        private async void OnPlayClicked(string gameId)
        {
            StampMiniGamePlayModel response;

            var winItemId = _rewardModel.CurrentGame.WinItemId;
            if (winItemId != -1)
            {
                response = new StampMiniGamePlayModel(winItemId);
            }
            else
            {
                response = await _miniGameService.PlayGame(gameId);
                if (!IsControllerAlive)
                {
                    return;
                }
            }

            // A null response and the Empty response both count as failures, and gameId, as sent
            // by the presenter, is the id recorded as failed.
            if (response == null || response == StampMiniGamePlayModel.Empty)
            {
                Log.Error($"OnPlayClicked response error. Showing Error popup");
                await RunErrorFlow(gameId);
                return;
            }

            Log.Info($"PlayGame. Play result ready. Win tile id:{response.WinItemId}");
            _presenter.StartShuffling(response);
        }

        /// <summary>
        /// The stop result is only validated and logged. StopShuffling takes no argument, so the
        /// win item id is not passed to the presenter.
        /// </summary>
        private async void OnStopClicked(string gameId)
        {
            var result = await _miniGameService.StopGame(gameId);

            if (!IsControllerAlive)
            {
                return;
            }

            if (result == null || result == StampMiniGamePlayModel.Empty)
            {
                Log.Error($"OnStopClicked response error. Showing Error popup");
                await RunErrorFlow(gameId);
                return;
            }

            Log.Info($"StopGame. Play result ready. Win tile id:{result.WinItemId}");
            _presenter.StopShuffling();
        }

        /// <summary>
        /// A null or empty gameId skips the storage step but still shows the error popup. Called
        /// from OnStart, it runs before _presenter exists, so the ClosePopup call at its end does
        /// nothing there.
        /// </summary>
        private async Task RunErrorFlow(string gameId)
        {
            if (!string.IsNullOrEmpty(gameId))
            {
                _miniGamesStorage.AddFailedGameId(gameId);
            }

            await _commandFactory.Get<IStampCardErrorPopupCommand>().Execute(ViewContext, StopToken);
            if (!IsControllerAlive)
            {
                return;
            }
            ClosePopup();
        }

        /// <summary>
        /// Does nothing if the controller is no longer alive or if no presenter or view exists.
        /// </summary>
        private void ClosePopup()
        {
            if (!IsControllerAlive)
            {
                return;
            }
            
            _presenter?.GetView?.DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Detaches the presenter handlers so that no click can reach a stopped controller.
        /// </summary>
        protected override void OnStop()
        {
            if (_presenter != null)
            {
                _presenter.PlayClicked -= OnPlayClicked;
                _presenter.StopClicked -= OnStopClicked;
                _presenter.CollectClicked -= OnCollectClicked;
                _presenter.OnInfoBtnClicked -= OnInfoClicked;
            }
        }

        protected override void OnDispose()
        {

        }
    }
}
