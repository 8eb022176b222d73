/*
 * Builds and shows the mission progress panel for one game inside the holder node that the mission
 * config names, then asks the icon-watermark service to update. The constructor resolves the
 * game's scene provider to get an asset tag and a resource index. OnStart downloads that asset,
 * switches to the game thread, creates the panel and its presenters, initializes them, attaches
 * the panel to the holder and shows it. Each await is followed by a liveness check, since the
 * controller can be stopped while it waits.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.StoriesMissions.Contracts;
using BRITEVEX.StoriesMissions.Model.Assets;
using BRITEVEX.StoriesMissions.Model.ViewModel;
using BRITEVEX.StoriesMissions.Presenter;
using BRITEVEX.StoriesMissions.Provider.Progress;
using BRITEVEX.StoriesMissions.Registration;
using BRITEVEX.StoriesMissions.SceneProvider;
using BRITEVEX.StoriesMissions.Utils;
using BRITEVEX.StoriesMissions.View;
using XLog;
using LogManager = XLog.LogManager;

namespace BRITEVEX.StoriesMissions.Controller
{
    public class StoriesMissionPanelController : UIControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StoriesMissionPanelController));

        private readonly IObservableViewContext _observableViewContext;

        private readonly StoriesMissionPresentersFacade.Factory _presentersFactory;
        private readonly StoriesMissionProgressProvider.Factory _progressProviderFactory;
        private readonly IEventBusService _eventBusService;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;

        private readonly string _assetTag;
        private readonly int _resourceId;
        private readonly Game _game;

        private readonly IStoriesMissionViewModelObservable _viewModel;

        private StoriesMissionPresentersFacade _presenters;
        private StoriesMissionProgressProvider _progressProvider;

        private StoriesMissionProgressPanel _panel;

        public StoriesMissionPanelController(
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IObservableViewContext observableViewContext,
            Parameters parameters,
            StoriesMissionPresentersFacade.Factory presentersFactory,
            StoriesMissionProgressProvider.Factory progressProviderFactory,
            IEventBusService eventBusService,
            IRemoteAssetsHandler remoteAssetsHandler,
            StoriesMissionsSceneActivator activator,
            Game game)
            : base(uiFactory, overlayFactory)
        {
            _observableViewContext = observableViewContext;
            _viewModel = parameters.ViewModel;
            _presentersFactory = presentersFactory;
            _progressProviderFactory = progressProviderFactory;
            _eventBusService = eventBusService;
            _remoteAssetsHandler = remoteAssetsHandler;

            // The activator maps the game id to a scene provider; its Tag selects the remote asset
            // to download, and its ResourceIndex selects the scene resource that UIFactory
            // creates.
            IStoriesMissionsSceneProvider sceneProvider = activator.Activator.Invoke(parameters.GameId);

            _assetTag = sceneProvider.Tag;
            _resourceId = sceneProvider.ResourceIndex;
            _game = game;
        }

        /// <summary>
        /// Before the presenters exist there is nothing to hide, so a completed task is returned;
        /// the root controller awaits this before it replaces the panel.
        /// </summary>
        public Task ClosePanel()
        {
            return _presenters != null
                ? _presenters.Hide(StopToken)
                : Task.CompletedTask;
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// On failure this publishes MissionPanelFail, which the root controller handles by
        /// removing this controller and the monitor; if the controller was stopped, it returns
        /// without publishing.
        /// </summary>
        protected override async void OnStart()
        {
            bool creationResult = await TryCreatePanelPresenter();
            if (!IsControllerAlive)
            {
                return;
            }

            if (!creationResult)
            {
                _eventBusService.PublishSimple("BRITEVEX.StoriesMissions", "MissionPanelFail");
                return;
            }

            Log.Info($"Send watermark data");
            // The watermark request is sent only after a successful creation; it is awaited, but
            // its unit reply is not used.
            await _eventBusService.PublishRequest<EventBus.Events.Data.UnitSerializable>(
                "BRITEVEX.IconWatermarks",
                "UpdateSlotoStoriesIconWatermarks",
                new UpdateSlotoStoriesIconWatermarksDto
                {
                    WatermarkName = _viewModel.MissionConfig.WatermarkName,
                    WatermarkKey = "Stories"
                }).Task;
        }

        protected override void OnStop()
        {
            // The null-conditional calls cover a stop that comes before creation finished, when
            // either object may still be unassigned.
            _progressProvider?.Dispose();
            _presenters?.Dispose();
        }

        protected override void OnDispose()
        {
            RemovePanelFromHierarchy();
        }

        /// <summary>
        /// Returns true only after the panel is attached and shown. On a false return the panel is
        /// not attached, though the panel or the presenters may already exist and are released by
        /// OnStop and OnDispose.
        /// </summary>
        private async Task<bool> TryCreatePanelPresenter()
        {
            var panelParent = _observableViewContext.ViewContext.View.FindById<ContainerNode>(_viewModel.MissionConfig.HolderId);
            // An empty holder id and a holder that the current view does not contain both abort,
            // since the panel needs a container to join.
            if (string.IsNullOrEmpty(_viewModel.MissionConfig.HolderId) || panelParent == null)
            {
                Log.Info(
                    $"Holder id {string.IsNullOrEmpty(_viewModel.MissionConfig.HolderId).TrueFalseString()} empty, holder {(panelParent == null).TrueFalseString()} null");
                return false;
            }

            // The progress provider is created before the panel because the presenters factory
            // takes it as an argument.
            _progressProvider = _progressProviderFactory.Invoke(_viewModel.StoriesMissionPanelUiConfig);
            if (!await CreatePanel())
            {
                return false;
            }

            // The presenters are initialized before the panel enters the hierarchy, and they are
            // shown only after it is attached.
            await _presenters.Initialize();
            if (!IsControllerAlive)
            {
                Log.Info($"Controller {(!IsControllerAlive).TrueFalseString()} stopped");
                return false;
            }

            Log.Info($"Add panel to hierarchy");
            AddPanelToHierarchy(panelParent);

            _presenters.Show();

            return true;
        }

        private async Task<bool> CreatePanel()
        {
            // Waits for the remote asset using the controller's stop token and the handler's
            // default timeout; the result is checked only after the switch to the game thread.
            bool assetLoaded = await _remoteAssetsHandler.RequestAndWait(_assetTag, StopToken, _remoteAssetsHandler.DefaultDownloadTimeout);

            Log.Info($"Switch to Game thread");
            await SwitchContext.To(_game.GameThreadEnvironment, false);

            if (!assetLoaded || !IsControllerAlive)
            {
                Log.Error($"Can't create panel assetLoaded {assetLoaded}, canceled: {!IsControllerAlive}");
                return false;
            }

            Log.Info($"Panel not created earlier. Try to create and initialize");
            // A null panel or a stop during creation counts as failure.
            _panel = await UIFactory.CreateAsync<StoriesMissionProgressPanel, SceneResourcePathPatternAttribute>(true, _resourceId, StopToken);
            if (!IsControllerAlive || _panel == null)
            {
                Log.Info($"Panel {(_panel == null).TrueFalseString()} null, controller {(!IsControllerAlive).TrueFalseString()} stopped");
                return false;
            }

            // The facade is built only once both the panel and the progress provider exist, so
            // ClosePanel and OnStop find it null until then.
            _presenters = _presentersFactory.Invoke(_panel, _progressProvider, _viewModel);

            return true;
        }

        /// <summary>
        /// Moves the panel only when needed. With no parent it is added to newParent. With a parent
        /// of a different Id, for example old "A" and new "B", it is removed from A and added to B.
        /// With the same Id nothing changes.
        /// </summary>
        private void AddPanelToHierarchy(ContainerNode newParent)
        {
            if (_panel.Parent == null)
            {
                Log.Info($"Panel has no parent");
                newParent.AddChild(_panel);
                return;
            }

            var oldParent = (ContainerNode)_panel.Parent;
            if (oldParent.Id != newParent.Id)
            {
                Log.Info($"Add to new parent, old parent id {oldParent.Id}, new parent id {newParent.Id}");
                oldParent.RemoveChild(_panel);
                newParent.AddChild(_panel);
            }
        }

        /// <summary>
        /// After the first call, later calls do nothing, because the field is cleared once the
        /// panel is detached from a container parent and disposed.
        /// </summary>
        private void RemovePanelFromHierarchy()
        {
            if (_panel == null)
            {
                return;
            }

            if (_panel.Parent is ContainerNode parent)
            {
                parent.RemoveChild(_panel);
            }

            _panel.Dispose();
            _panel = null;
        }

        /// <summary>
        /// Arguments passed through the controller factory: the game id that picks the scene
        /// provider, and the shared view model that holds the mission and panel config.
        /// </summary>
        public class Parameters
        {
            public readonly int GameId;
            public readonly IStoriesMissionViewModelObservable ViewModel;

            public Parameters(int gameId, IStoriesMissionViewModelObservable viewModel)
            {
                GameId = gameId;
                ViewModel = viewModel;
            }
        }
    }
}
