/*
 * Hosts the adventures map as an arena component. On start it opens the map for the chosen
 * destination, and it opens it again each time the event bus publishes the map-open message.
 * Opening first checks that the core adventures assets are present, downloading them with a
 * configured timeout and showing a connection popup on failure. It then builds the map controller
 * as a child and hides the host UI while the map runs. When the map's result completes, it
 * refreshes lobby info, shows the UI again, removes the child and raises ComponentCompleted. Each
 * await in OpenMap is followed by a liveness check.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.Adventures.Service;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Arena;
using BRITEVEX.Components.Html;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.RemoteResourcesExtensions;
using XLog;

namespace BRITEVEX.Adventures.Controller {
    public sealed class AdventuresArenaComponent : UIControllerBase, ISlimArenaComponent {
        private readonly Monosyne.Game _game;
        /// <summary>
        /// Timeout handed to the asset download request.
        /// </summary>
        private readonly int _downloadTimeout;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IAdventuresService _adventuresService;
        private readonly IControllerFactory _controllerContext;
        private readonly IEventBusSubscriber _subscriber;

        /// <summary>
        /// The running map child. It is non-null from the moment it is built until the map finishes
        /// and is removed, and while it is set every open request returns early.
        /// </summary>
        private AdventuresMapController _mapController;
        /// <summary>
        /// True only while assets are being checked or downloaded and the map controller is being
        /// built, so a second request arriving in that window is ignored.
        /// </summary>
        private bool _isOpeningMap;
        /// <summary>
        /// Event-bus subscription made in OnStart and released in OnDispose.
        /// </summary>
        private IDisposable _openAdventureToken;

        public CancellationToken ArenaStopToken { get; set; }

        public ArenaDestination ArenaDestination { get; set; }

        public ICanvasProvider Provider { get; set; }

        public ControllerBase Controller {
            get { return this; }
        }

        /// <summary>
        /// Every event starts with an empty handler, so it can be raised without a null check.
        /// </summary>
        public event Action<CancellationTokenSource> OnClose = a => { };
        public event Action OnShowUi = () => { };
        public event Action OnHideUi = () => { };
        public event Action ComponentCompleted = () => { };

        public AdventuresArenaComponent(IDynamicConfig dynamicConfig, IRemoteAssetsHandler assetsHandler,
            IAdventuresService adventuresService, IControllerFactory controllerContext, UIFactory uiFactory,
            IOverlayFactory overlayFactory, Monosyne.Game game, IEventBusSubscriber subscriber)
            : base(uiFactory, overlayFactory) {
            // Read once into a readonly field, so later config changes do not reach this instance.
            _downloadTimeout = dynamicConfig.Get<int>("adventures:packages_download_from_in_app_timeout");
            _assetsHandler = assetsHandler;
            _adventuresService = adventuresService;

            _controllerContext = controllerContext;
            _game = game;
            _subscriber = subscriber;
        }

        protected override void OnInitialize() {
        }

        protected override void OnStop() {
        }

        protected override void OnDispose() {
            _openAdventureToken?.Dispose();
        }

        protected override void OnStart() {
            // Only the three adventure destinations open the map on start; any other destination
            // opens nothing until the event bus asks. OpenMap is marshalled onto the game's
            // context rather than run inline here.
            switch (ArenaDestination) {
                case ArenaDestination.AdventuresCompletedStep: {
                    Monosyne.ContextMarshaller.MarshalAsync(_game, () => {
                        OpenMap(AdventureMapOpenSource.FromMachineCompleted);
                    });
                    break;
                }
                case ArenaDestination.AdventuresFirstStep: {
                    Monosyne.ContextMarshaller.MarshalAsync(_game, () => {
                        OpenMap(AdventureMapOpenSource.FromMachine);
                    });
                    break;
                }
                case ArenaDestination.AdventuresMap: {
                    Monosyne.ContextMarshaller.MarshalAsync(_game, () => {
                        OpenMap(AdventureMapOpenSource.FromLobby);
                    });
                    break;
                }
            }

            // Later open requests always count as coming from the lobby; the guard in OpenMap
            // drops them while a map is open or opening.
            _openAdventureToken = _subscriber.SubscribeSimple("BRITEVEX.Adventures", "OpenAdventureMap", () => {
                OpenMap(AdventureMapOpenSource.FromLobby);
            });
        }

        /// <summary>
        /// Declared async void, so callers cannot await it. The open source is handed to the map
        /// controller and is otherwise used only for logging.
        /// </summary>
        private async void OpenMap(AdventureMapOpenSource adventureMapOpenSource) {
            Log.Debug($"Open map from source: {adventureMapOpenSource}");
            // The map controller field and the opening flag guard against opening the map twice.
            if (_mapController != null || _isOpeningMap || !IsControllerAlive) {
                return;
            }
            _isOpeningMap = true;

            // If the assets are already present, the download is skipped entirely.
            if (!_assetsHandler.IsAssetsAvailable("adventures_core")) {
                var success = await DownloadResources();
                if (!IsControllerAlive || !success) {
                    // Clearing the flag on failure lets a later request try the download again.
                    _isOpeningMap = false;
                    return;
                }
            }

            // The map is built on the circle canvas with this component's view context, and the
            // Set callback hands the open source to the new controller.
            _mapController = await _controllerContext
                .CreateEx<AdventuresMapController>()
                .WithContext(ViewContext)
                .WithCanvas(Provider.GetCanvas(CanvasType.CIRCLE))
                .Set(c => {
                    c.WithOpenSource(adventureMapOpenSource);
                })
                .BuildAsync();
            // The flag is cleared before the liveness check, but _mapController stays set. If the
            // component died during the build, the guard keeps rejecting later opens.
            _isOpeningMap = false;

            if (!IsControllerAlive) {
                return;
            }

            OnHideUi();
            // The host UI is hidden and the host receives the map's CloseTokenSource before the
            // map is added as a child.
            OnClose(_mapController.CloseTokenSource);
            AddController(_mapController);

            // Execution resumes only after the map's Result task completes.
            await _mapController.Result;
            if (!IsControllerAlive) {
                return;
            }

            // Lobby info is refreshed before the host UI reappears.
            await _adventuresService.UpdateAdventureLobbyInfo();
            if (!IsControllerAlive) {
                return;
            }

            OnShowUi();

            // Removing the child and nulling the field re-arm the guard so the map can be opened
            // again; ComponentCompleted is raised last.
            if (_mapController != null) {
                RemoveController(_mapController);
                _mapController = null;
            }

            ComponentCompleted();
        }

        private async Task<bool> DownloadResources() {
            // Returns false when the request does not succeed. ArenaStopToken is passed so that
            // the wait is tied to the arena's lifetime.
            if (! await _assetsHandler.RequestAndWait("adventures_core", ArenaStopToken, ViewContext, OverlayFactory, _downloadTimeout)) {
                Log.Error("Download Adventures Resources failed!");
                if (IsControllerAlive) {
                    // The popup is awaited, so OpenMap does not clear its flag until the popup
                    // task completes. The popup is skipped if the component already died.
                    await this.CreateAndShowPopup(() => UIFactory.CreateAndInitialize<ConnectionLostPopup>().SetGenericErrorText().SetLocalConnectionErrorText());
                }
                return false;
            }
            return true;
        }

        private static readonly Logger Log = LogManager.Default.GetLogger("AdventuresArenaComponent");
    }
}
