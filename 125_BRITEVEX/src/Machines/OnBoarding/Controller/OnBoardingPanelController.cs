/*
 * Drives the onboarding progress panel in the left sidebar. On first start it builds the container
 * view asynchronously, marks the controller ready with it, listens for the onboarding tutorial's
 * completion and asks the tutorial command to show that tutorial inside the container. Load and
 * Unload set up and tear down the view's content only while the controller is not disposing, and
 * disposal releases the subscription and the view. After each await the code rechecks that the
 * controller is still alive, because it can be stopped while the view loads.
 */
using System;
using System.Threading.Tasks;
using Core.Controllers.Infra;
using SF.Common.Controllers.Infra;
using SF.Common.Screen;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.OnBoarding.View;
using BRITEVEX.Tutorial.Api.Command;
using Monosyne.Ext;
using BRITEVEX.LeftSideBar;
using XLog;

namespace BRITEVEX.Machines.OnBoarding.Controller
{
    public class OnBoardingPanelController : LeftPanelFeatureController
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("OnBoardingPanelController");

        private readonly ScreenSettings _screenSettings;
        private readonly global::EventBus.IEventBusService _eventBusService;
        private readonly ICommandFactory _commandFactory;
        private OnBoardingProgressContainerView _progressContainer;
        /// <summary>
        /// Guards OnStart so the container is built and the subscription made at most once, even if
        /// the controller is started again.
        /// </summary>
        private bool _isInitialized;
        private IDisposable _completeTutorialSubscription;

        public OnBoardingPanelController(
            UIFactory uiFactory,
            IOverlayFactory overlayFactory,
            ScreenSettings screenSettings,
            global::EventBus.IEventBusService eventBusService,
            ICommandFactory commandFactory) : base(uiFactory, overlayFactory)
        {
            _screenSettings = screenSettings;
            _eventBusService = eventBusService;
            _commandFactory = commandFactory;
        }

        public override bool HasFastInitialization => true;

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            if (_isInitialized)
            {
                return;
            }

            _isInitialized = true;

            await CreateAndAddContainer();
            
            // If the controller died while the view was loading, CreateAndAddContainer has already
            // disposed the view and left _progressContainer null, so nothing below may run.
            if (!IsControllerAlive)
            {
                return;
            }

            Ready(_progressContainer);
            // The filter passes only completions whose type is "OnBoardingProgress", so other
            // tutorials finishing do not collapse this panel.
            _completeTutorialSubscription = _eventBusService.Subscribe<string>(
                "BRITEVEX.Tutorial",
                "TutorialCompleted",
                OnTutorialCompleted,
                type => type == "OnBoardingProgress");

            _commandFactory.Get<IShowTutorialCommand>().Execute("OnBoardingProgress", this, _progressContainer);
            // Raises WidthChanged with the inner container's width (Offset), so listeners can size
            // the sidebar to the panel.
            _progressContainer.ChangeWidth(_progressContainer.Offset);
        }
        
        private async Task CreateAndAddContainer()
        {
            OnBoardingProgressContainerView container =
                await UIFactory.CreateAndInitializeAsync<OnBoardingProgressContainerView>(StopToken);

            if (!IsControllerAlive)
            {
                container.DisposeIfNotNull();
                return;
            }

            _progressContainer = container;
            _progressContainer.TransformModel.Position = _screenSettings.LandscapeCoordinateSystem.GetLeftTop();
        }

        /// <summary>
        /// Collapses the panel by reporting a width of 0 and raising Deactivated; the type argument
        /// is not checked here because the subscription filter has already done so.
        /// </summary>
        private void OnTutorialCompleted(string type)
        {
            _progressContainer.ChangeWidth(0);
            _progressContainer.Deactivate();
        }

        public override ILeftSidePanel Panel => _progressContainer;

        public override void Load()
        {
            if (_progressContainer != null
                && State != ControllerState.Disposing)
            {
                _progressContainer.Initialize();
            }
        }

        public override void Unload()
        {
            if (_progressContainer != null
                && State != ControllerState.Disposing)
            {
                _progressContainer.Deinitialize();
                _progressContainer.ContentManager.UnloadHierarchy();
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _completeTutorialSubscription.DisposeIfNotNull();
            _progressContainer.DisposeIfNotNull();
            _progressContainer = null;
        }
    }
}
