/*
 * Builds a complete pachinko game: loads the start model and remote assets, creates the board
 * config and the popup and ball views in parallel, then sets up presenters, the tutorial for the
 * board type, bucket icons and pins, and finally applies buckets and reward config. Execute runs
 * these steps in a fixed order and returns a PachinkoViews bundle, or null when a step fails or
 * the token is cancelled between steps. CreateAssets stores the popup and ball in instance fields
 * that Execute and GetTutorialPresenter read later, so those steps only work after CreateAssets
 * has succeeded.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Pachinko.Analytics;
using BRITEVEX.Pachinko.DataStorage;
using BRITEVEX.Pachinko.Model.Config;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.Simulation;
using BRITEVEX.Pachinko.View;
using BRITEVEX.Pachinko.View.Presenter;
using BRITEVEX.Pachinko.View.Presenter.Interface;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Tutorial.Api.EventBus;
using static BRITEVEX.RemoteResourcesExtensions.Assets.RemoteAssetsHandlerExtensions;
using static BRITEVEX.EventBusExtensions.Commands.GenericProxyExtensions;

namespace BRITEVEX.Pachinko.Command.Startup
{
    public class PachinkoPrepareAssetsCommand
    {
        /// <summary>
        /// Tutorial type keys passed to the tutorial module: this one for classic boards and the
        /// next one for heat boards.
        /// </summary>
        private const string RegularTutorialType = "PachinkoGame";
        private const string HeatTutorialType = "PachinkoHeat";

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("PachinkoPrepareAssetsCommand");
        
        private readonly ICommandFactory _commandFactory;
        private readonly IUIFactory _uiFactory;
        private readonly IPresenterFactory _presenterFactory;
        private readonly GenericCommandProxy _genericCommandProxy;
        private readonly PachinkoEventStreamService _eventStreamService;
        private readonly IRemoteAssetsHandler _assetsHandler;

        /// <summary>
        /// Set by CreateAssets from the views command result and null until it succeeds;
        /// GetTutorialPresenter attaches the tutorial view to this popup.
        /// </summary>
        private PachinkoGamePopup _popup;
        private IPachinkoBall _ball;

        public PachinkoPrepareAssetsCommand(ICommandFactory commandFactory,
                                            IUIFactory uiFactory,
                                            IPresenterFactory presenterFactory,
                                            GenericCommandProxy genericCommandProxy,
                                            PachinkoEventStreamService eventStreamService,
                                            IRemoteAssetsHandler assetsHandler)
        {
            _commandFactory = commandFactory;
            _uiFactory = uiFactory;
            _presenterFactory = presenterFactory;
            _genericCommandProxy = genericCommandProxy;
            _eventStreamService = eventStreamService;
            _assetsHandler = assetsHandler;
        }

        public async Task<PachinkoViews> Execute(CancellationToken token, PachinkoDataStorage dataStorage)
        {
            // This must run first because PachinkoInitRemoteDataCommand is what stores the start
            // model that every later step reads from dataStorage.GameModel.
            var initSuccessful = await _commandFactory.Get<PachinkoInitRemoteDataCommand>().Execute(token, dataStorage);
            if (!initSuccessful || token.IsCancellationRequested)
            {
                Log.Info($"Can't prepare views, assets loaded = {initSuccessful}, IsControllerAlive = {!token.IsCancellationRequested}.");
                return null;
            }

            // CreateAssets reads the board type from the model just stored and fills _popup,
            // _ball, the board config and the playback scale.
            var assetsCreationSuccessful = await CreateAssets(token, dataStorage);
            if (!assetsCreationSuccessful || token.IsCancellationRequested)
            {
                Log.Info($"Can't prepare views, assets created = {assetsCreationSuccessful}, IsControllerAlive = {!token.IsCancellationRequested}.");
                return null;
            }
            
            if (dataStorage.GameModel == PachinkoGameModel.Empty)
            {
                Log.Info("Can't prepare views, start model is absent.");
                return null;
            }
            
            // This needs both _ball and _popup from CreateAssets.
            _popup.AddBall(_ball.Node);

            // Each presenter is created over the same popup view; the side board presenter is the
            // only one given the game model as a parameter.
            var socketsPresenter = _presenterFactory.Create<PachinkoGameSocketsPresenter, IPachinkoGameSocketView>(_popup);
            var bucketsPresenter = _presenterFactory.Create<PachinkoGameBucketsPresenter, IPachinkoGameBucketsView>(_popup);
            var rewardPresenter = _presenterFactory.Create<PachinkoGameRewardPresenter, IPachinkoGameRewardView>(_popup);
            _presenterFactory.CreateWithParam<PachinkoSideBoardPresenter, IPachinkoSideBoardView, PachinkoGameModel>(
                _popup, dataStorage.GameModel);
            var pinPresenter = _presenterFactory.Create<PachinkoPinsPresenter, IPachinkoPinsView>(_popup);
            var rewardPinPresenter = _presenterFactory.Create<PachinkoRewardPinsPresenter, IPachinkoPinsView>(_popup);
            // Receives only the tutorial, ball indication, buckets and reward presenters, in that
            // order, and becomes the presenter array passed to PachinkoViews.
            var presenters = new List<IPachinkoGamePresenter>();
            PachinkoHeatTutorialPopup heatTutorialPopup = null;

            IPachinkoBallIndicationPresenter ballIndicationPresenter;
            IPachinkoGameTutorialPresenter tutorialPresenter;

            // Classic boards get the regular ball indication and a real or stub tutorial
            // presenter; any other board type gets the heat ball indication, always a stub
            // tutorial presenter, and a heat tutorial popup that stays null when unavailable.
            if (dataStorage.GameModel.BoardType == "pachinko-classic")
            {
                _popup.SetupRegularBoard();
                ballIndicationPresenter =
                    _presenterFactory
                        .Create<PachinkoBallIndicationPresenter, IPachinkoBallIndicationView>(_popup);
                tutorialPresenter = await GetTutorialPresenter(token);
            }
            else
            {
                _popup.SetupHeatBoard();
                ballIndicationPresenter =
                    _presenterFactory
                        .Create<PachinkoHeatBallIndicationPresenter, IPachinkoBallIndicationView>(_popup);
                tutorialPresenter = new PachinkoStubTutorialPresenter();
                heatTutorialPopup = await GetHeatTutorialPopup(token);
            }

            // The tutorial presenter is added only when not cancelled; these casts throw if a
            // tutorial or ball indication presenter does not also implement
            // IPachinkoGamePresenter.
            if (tutorialPresenter != null && !token.IsCancellationRequested)
            {
                tutorialPresenter.SetGameData(dataStorage.GameModel);
                presenters.Add((IPachinkoGamePresenter)tutorialPresenter);
            }

            presenters.Add((IPachinkoGamePresenter)ballIndicationPresenter);
            presenters.Add(bucketsPresenter);
            presenters.Add(rewardPresenter);
            
            if (token.IsCancellationRequested)
            {
                Log.Info($"Can't prepare views, IsControllerAlive = {!token.IsCancellationRequested}.");
                return null;
            }
            
            // One icon is requested per bucket with an id offset of 0, so a model with 11 buckets
            // asks for 11 icons.
            var skuIcons = await _commandFactory.Get<PachinkoCreateSkuIconsCommand>().Execute(
                dataStorage.GameModel.Buckets.Length, 0, token);

            if (token.IsCancellationRequested)
            {
                Log.Info($"Can't prepare views, IsControllerAlive = {!token.IsCancellationRequested}.");
                return null;
            }

            bucketsPresenter.AddBucketIcons(skuIcons);

            var pachinkoViews = new PachinkoViews(_popup, _ball, socketsPresenter, rewardPresenter, pinPresenter, rewardPinPresenter,
                ballIndicationPresenter,
                bucketsPresenter, tutorialPresenter, presenters.ToArray(), heatTutorialPopup);

            // For heat boards a false result from the pin command ends preparation with null.
            if (dataStorage.GameModel.BoardType == "pachinko-classic")
            {
                await _commandFactory.Get<PachinkoAddPinsCommand>().Execute(pinPresenter, dataStorage, token);
            }
            else
            {
                var addHeatPinResult = await _commandFactory.Get<PachinkoAddHeatPinCommand>()
                                                            .Execute(pinPresenter, rewardPinPresenter, dataStorage,
                                                                     token);
                if (!addHeatPinResult)
                {
                    return null;
                }
            }

            if (token.IsCancellationRequested)
            {
                return null;
            }

            // Buckets config has to be stored before PachinkoSetupConfigCommand runs, because that
            // command reads bucket colours from IPachinkoBucketsConfigStorage, which
            // PachinkoUpdateBucketsConfigCommand fills.
            await _commandFactory.Get<PachinkoUpdateBucketsConfigCommand>().Execute(dataStorage.BoardId,
                                                                                    dataStorage.GameModel.GameMode,
                                                                                    dataStorage.GameModel.BoardType,
                                                                                    token);

            if (token.IsCancellationRequested)
            {
                return null;
            }

            // Applies the initial state without animation; HasDiff decides whether base values are
            // included in the bucket values and reward pins.
            await _commandFactory.Get<PachinkoSetupConfigCommand>().Execute(dataStorage, pachinkoViews, false,
                                                                            dataStorage.GameModel.HasDiff);

            return pachinkoViews;
        }

        /// <summary>
        /// Asks the tutorial module through the generic proxy whether the heat tutorial exists, and
        /// only then creates the popup and tells the module to proceed. It returns null when the
        /// tutorial is absent or the token is cancelled, and heat boards carry on without it.
        /// </summary>
        private async Task<PachinkoHeatTutorialPopup> GetHeatTutorialPopup(CancellationToken token)
        {
            var hasTutorial = await _genericCommandProxy.Execute<bool, string>("BRITEVEX.Tutorial",
                                                                               "HasTutorial",
                                                                               HeatTutorialType);

            if (token.IsCancellationRequested || !hasTutorial)
            {
                Log.Info($"Heat tutorial available = {hasTutorial}, cancellation requested = {token.IsCancellationRequested}.");
                return null;
            }

            var heatTutorialPopup = await _commandFactory.Get<PachinkoGetHeatTutorialPopupCommand>().Execute(token);
            await _genericCommandProxy.Execute("BRITEVEX.Tutorial", "ProccedTutorial",
                                               new ProcessTutorialParams(HeatTutorialType, token));
            return heatTutorialPopup;
        }

        /// <summary>
        /// The config load and the view creation start together and are awaited with Task.WhenAll.
        /// Only a cancellation exception while the token is cancelled becomes false, and any other
        /// exception reaches the caller. The config task gets no token, so cancellation only
        /// reaches the views command.
        /// </summary>
        private async Task<bool> CreateAssets(CancellationToken token, PachinkoDataStorage dataStorage)
        {
            var configTask =
                _commandFactory.Get<PachinkoLoadConfigCommand>().Execute(dataStorage.GameModel.BoardType);
            var viewsTask = _commandFactory.Get<PachinkoCreateViewsCommand>()
                                           .Execute(dataStorage.GameModel.BoardType, token);

            try
            {
                await Task.WhenAll(configTask, viewsTask);
            }
            catch (System.OperationCanceledException) when (token.IsCancellationRequested)
            {
                Log.Info("Creating board config and views was cancelled.");
                return false;
            }

            // Config is checked first, so when both fail only the config failure is tracked to the
            // event stream.
            if (configTask.Result == null)
            {
                _eventStreamService.TrackGameStartFail(GameStartFailReason.CantLoadBoardConfig,
                                                       dataStorage.GameModel.GameId);
                Log.Info("Can't read board config.");
                return false;
            }

            if (viewsTask.Result == null)
            {
                Log.Info("Can't create views.");
                return false;
            }

            _popup = viewsTask.Result.Item1;
            _ball = viewsTask.Result.Item2;
            dataStorage.SetBoardConfig(configTask.Result);
            // The scale converts board config coordinates into popup coordinates: a popup
            // simulation width of 720 with a config width of 360 gives 2.
            dataStorage.SetPlaybackScale(_popup.SimulationWidth / dataStorage.BoardConfig.simulationWidth);
            // Pins are scaled in place inside the stored board config, so a pin at (10, 25)
            // becomes (20, 50) with scale 2, and running this twice on the same config would scale
            // it twice.
            ScalePinPositions(dataStorage.PlaybackScale, dataStorage.BoardConfig.pins);
            return true;
        }

        /// <summary>
        /// Returns a stub presenter rather than null on every failure path, so the classic path
        /// always has a tutorial presenter. The real one needs the module to report the tutorial,
        /// the "PachinkoGameTutorial" assets to load within the default timeout, and the view to be
        /// created; the view is added to _popup, which must already be set.
        /// </summary>
        private async Task<IPachinkoGameTutorialPresenter> GetTutorialPresenter(
            CancellationToken cancellationToken)
        {
            var hasTutorial = await _genericCommandProxy.Execute<bool, string>("BRITEVEX.Tutorial",
                                                                               "HasTutorial",
                                                                               RegularTutorialType);

            if (cancellationToken.IsCancellationRequested || !hasTutorial)
            {
                Log.Info($"Tutorial available = {hasTutorial}, cancellation requested = {cancellationToken.IsCancellationRequested}.");
                return new PachinkoStubTutorialPresenter();
            }

            var assetsReady = await _assetsHandler.RequestAndWait("PachinkoGameTutorial", cancellationToken, _assetsHandler.DefaultDownloadTimeout);
            if (!assetsReady || cancellationToken.IsCancellationRequested)
            {
                Log.Info($"Assets are ready = {assetsReady}, cancellation requested = {cancellationToken.IsCancellationRequested}.");
                return new PachinkoStubTutorialPresenter();
            }

            var tutorialView =
                await _uiFactory.CreateAndInitializeAsync<PachinkoGameTutorialView>(cancellationToken);
            if (tutorialView == null || cancellationToken.IsCancellationRequested)
            {
                Log.Info($"Tutorial view created = {tutorialView != null}, cancellation requested = {cancellationToken.IsCancellationRequested}.");
                tutorialView.DisposeIfNotNull();
                return new PachinkoStubTutorialPresenter();
            }
            
            _popup.AddTutorial(tutorialView);

            var result = _presenterFactory
                        .CreateWithParam<PachinkoGameTutorialPresenter, IPachinkoGameTutorialView,
                             IPachinkoGameTutorialContainerView>(tutorialView, _popup);

            // The tutorial module is told to proceed only after the presenter exists over the
            // attached view.
            await _genericCommandProxy.Execute("BRITEVEX.Tutorial",
                                               "ProccedTutorial",
                                               new ProcessTutorialParams(RegularTutorialType,
                                                                         cancellationToken));

            return result;
        }

        /// <summary>
        /// Multiplies x and y of every pin by the scale, changing the given DTOs themselves.
        /// </summary>
        private static void ScalePinPositions(float playbackScale, PachinkoPinDto[] boardConfigPins)
        {
            foreach (var configPin in boardConfigPins)
            {
                configPin.x = configPin.x * playbackScale;
                configPin.y = configPin.y * playbackScale;
            }
        }
    }
}
