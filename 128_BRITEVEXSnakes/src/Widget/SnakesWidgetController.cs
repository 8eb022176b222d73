/*
 * Adds the snakes widget to a widget registry once its assets are loaded and the board is live.
 * OnStart waits for the snakes_widget assets, then for the board short info. It stops if the
 * controller has died, if either load fails, or if the board time has expired. It then subscribes
 * to user state updates, creates and registers the widget view and model, and starts a child user
 * state controller; when that child finishes, the widget is unregistered. WithWidgetRegistrator
 * must be called before start.
 */
using Autofac;
using EventBus;
using Monosyne;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.AutofacExtensions.Managers;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.View.Interface;
using BRITEVEX.LeftSideBar;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Snakes.API;
using BRITEVEX.Snakes.Controllers;
using BRITEVEX.Widgets.API;
using XLog;

namespace BRITEVEX.Snakes.Widget
{
    public class SnakesWidgetController : UIControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SnakesWidgetController));

        private readonly IControllerFactory _controllerFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IEventBusService _busService;
        private readonly ISnakesService _snakesService;

        /// <summary>
        /// Set only by WithWidgetRegistrator; CreateSnakesWidget and
        /// CreateAndRegisterUserStateController use it without a null check.
        /// </summary>
        private IWidgetRegistrator _widgetRegistrator;

        private SnakesWidgetView _widgetView;
        private SnakesWidgetModel _widgetModel;

        public override bool HasFastInitialization => true;

        public SnakesWidgetController(UIFactory uiFactory,
                                      IOverlayFactory overlayFactory,
                                      IRemoteAssetsHandler assetsHandler,
                                      IEventBusService busService,
                                      ISnakesService snakesService,
                                      IControllerFactory controllerFactory)
                     : base(uiFactory, overlayFactory)
        {
            _assetsHandler = assetsHandler;
            _busService = busService;
            _snakesService = snakesService;
            _controllerFactory = controllerFactory;
        }

        /// <summary>
        /// Returns this so the call can be chained after construction.
        /// </summary>
        public SnakesWidgetController WithWidgetRegistrator(IWidgetRegistrator widgetRegistrator)
        {
            _widgetRegistrator = widgetRegistrator;
            return this;
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// This is async void, so no caller sees its exceptions. The controller may stop during any
        /// await, so each await is followed by an IsControllerAlive check before state is touched.
        /// </summary>
        protected override async void OnStart()
        {
            var resourcesLoaded = await _assetsHandler.RequestAndWait("snakes_widget", StopToken);
            if (!IsControllerAlive)
                return;

            if (!resourcesLoaded)
            {
                Log.Error(LogCategory.Feature, "SnakesWidgetController: Resources not loaded");
                return;
            }

            var boardShortInfoModel =
                await _snakesService.GetBoardShortInfoModel();

            if (!IsControllerAlive)
                return;

            // Empty is compared by reference, so only that shared instance counts as missing data.
            if (ReferenceEquals(boardShortInfoModel, BoardShortInfoModel.Empty))
            {
                Log.Error(LogCategory.Feature, "SnakesWidgetController: BoardShortInfoModel is empty");
                return;
            }

            if (boardShortInfoModel.IsTimeAlreadyExpired)
            {
                Log.Error(LogCategory.Feature, "SnakesWidgetController: Game already expired");
                return;
            }

            // Subscribed before the view exists; the handler uses _widgetView?., so an update that
            // arrives before the view is created is dropped.
            _snakesService.SnakeUserStateUpdated += OnSnakeUserStateUpdated;

            CreateSnakesWidget();
        }

        /// <summary>
        /// Publishes a Snakes left panel tab click on the event bus instead of opening anything
        /// here.
        /// </summary>
        public void OnWidgetClicked()
        {
            _busService.Publish("BRITEVEX.Machines:LeftSidePanel", "LeftPanelTabClicked", LeftPanelType.Snakes);
        }

        #region CreateWidgets
        private void CreateSnakesWidget()
        {
            _widgetModel = new SnakesWidgetModel();

            _widgetView = UIFactory.CreateAndInitialize<SnakesWidgetView>();
            // Unsubscribed in OnDispose.
            _widgetView.WidgetClicked += OnWidgetClicked;

            _widgetRegistrator.RegisterWidget<SnakesWidgetModel, SnakesWidgetView>(_widgetView, _widgetModel);

            CreateAndRegisterUserStateController();
        }
        #endregion

        #region UpdatesFromServer
        /// <summary>
        /// For example, CurrentProgress 30 and Goal 120 give 0.25. A Goal of 0 or less leaves
        /// progress at 0 instead of dividing, and reaching the maximum moves shows full progress
        /// regardless.
        /// </summary>
        private void OnSnakeUserStateUpdated(BoardUserStateModel userState)
        {
            if (ReferenceEquals(userState, BoardUserStateModel.Empty))
                return;

            var progress = 0d;

            if (userState.Goal > 0d)
                progress = userState.CurrentProgress / userState.Goal;

            _widgetView?.SetProgress(userState.IsReachedMaximumMoves ? 1d : progress);
        }
        #endregion

        #region StateController
        /// <summary>
        /// The widget stays registered while the child controller runs. Once its Result completes,
        /// and only if this controller is still alive, the child is removed and the widget is
        /// unregistered.
        /// </summary>
        private async void CreateAndRegisterUserStateController()
        {
            // The widget view is passed as the IUserStateView that the child controller drives,
            // and the child is configured with WithPopupsSkipping.
            var controller = _controllerFactory.CreateEx<SnakeBoardUserStateController, IUserStateView>(_widgetView)
                               .WithContext(ViewContext)
                               .Set(c => c.WithPopupsSkipping())
                               .Build();

            AddController(controller);

            await controller.Result;

            if (IsControllerAlive)
            {
                RemoveController(controller);
                _widgetRegistrator.UnregisterWidget(_widgetModel);
            }
        }
        #endregion

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Removing the handler does no harm even if OnStart returned before subscribing.
        /// </summary>
        protected override void OnDispose()
        {
            if (_widgetView != null)
            {
                _widgetView.WidgetClicked -= OnWidgetClicked;
            }

            _snakesService.SnakeUserStateUpdated -= OnSnakeUserStateUpdated;
        }
    }
}
