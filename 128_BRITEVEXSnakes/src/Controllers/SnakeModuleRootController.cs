/*
 * Root controller of the Snakes module. At initialization it adds the left-panel activation
 * controller and runs a feature refresh. At start it adds the widget activation controller and
 * subscribes to event-bus messages. A single SnakeArenaController is created when the arena first
 * reports that it is initialized. Later initializations only give it the new view context, and an
 * arena stop removes it. The subscription tokens are collected in a list and disposed together in
 * OnDispose.
 */
using System;
using System.Collections.Generic;
using SF.Common.Controllers.Infra;
using SF.Common.GameState;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.AutofacExtensions.Factories.Controllers;
using BRITEVEX.Games.API.GameIcon;
using EventBus;
using EventBus.Extensions;
using SF.Common.UI;
using BRITEVEX.EventBusExtensions.Extensions;
using XLog;
using Monosyne;
using Monosyne.Ext;

namespace BRITEVEX.Snakes.Controllers
{
	public class SnakeModuleRootController : ControllerBase
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("SnakeModuleRootController");

		private readonly IEventBusService _eventBusService;
		private readonly ControllerFactory _controllerFactory;
		private readonly IObservableViewContext _observableViewContext;
		
		/// <summary>
		/// Null until the first arena-initialized event and again after the arena stops; at most
		/// one instance exists at a time.
		/// </summary>
		private SnakeArenaController _snakeArenaController;
		/// <summary>
		/// Filled in OnStart and disposed as a group in OnDispose.
		/// </summary>
		private readonly List<IDisposable> _busTokens = new List<IDisposable>();

		public SnakeModuleRootController(
			IEventBusService eventBusService,
			ControllerFactory controllerFactory,
			IObservableViewContext observableViewContext)
		{
			_eventBusService = eventBusService;
			_controllerFactory = controllerFactory;
			_observableViewContext = observableViewContext;
		}

		protected override void OnStart()
		{
			var widgetActivationController =
				_controllerFactory.CreateEx<SnakesWidgetActivationController>().Build();
			
			AddController(widgetActivationController);

			_busTokens.Add(_eventBusService.Subscribe<Tuple<IViewContext, IGameIconViewModelBuilder>>(
				"BRITEVEX.Arena", "FaceliftArenaInitialized", ArenaInitialized));

			_busTokens.Add(_eventBusService.SubscribeSimple("Snakes", "ShowMap", OnShowMapRequested));
			_busTokens.Add(_eventBusService.SubscribeSimple("BRITEVEX.Arena", "FaceliftArenaStopped", OnArenaStopped));
			_busTokens.Add(_eventBusService.SubscribeSimple("InApps", "RefreshFeatureByInApp", OnFeatureRefresh));
		}

		/// <summary>
		/// Does nothing until an arena controller exists with a view context. It then moves that
		/// controller to the currently observed view context before showing the map.
		/// </summary>
		private void OnShowMapRequested()
		{
			if (_snakeArenaController == null || _snakeArenaController.ViewContext == null)
				return;
            
			_snakeArenaController.SetViewContext(_observableViewContext.ViewContext);
			_snakeArenaController.ShowMap();
		}

		private void OnFeatureRefresh()
		{
			// The left panel is asked to reload only while the observed state is Machine; in other
			// states the refresh is ignored.
			if (_observableViewContext.ViewContextApplicationState == ApplicationState.Machine)
			{
				Log.Info("Feature refresh requested inside slot");
				_eventBusService.PublishSimple("BRITEVEX.Machines:LeftSidePanel", "LeftPanelReload");
			}
		}

		private void OnArenaStopped()
		{
			// Removing the child and clearing the field lets the next arena initialization build a
			// fresh controller.
			if (_snakeArenaController != null)
			{
				RemoveController(_snakeArenaController);
				_snakeArenaController = null;
			}
		}

		protected override void OnInitialize()
		{
			var leftSidePanelController = _controllerFactory.CreateEx<SnakePanelActivationController>().Build();
			AddController(leftSidePanelController);
			
			// Runs once at initialization so a panel already open inside a machine reloads.
			OnFeatureRefresh();
		}

		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
			_busTokens.DisposeAll();
		}


		private void ArenaInitialized(Tuple<IViewContext, IGameIconViewModelBuilder> model)
		{
			// A repeated initialization reuses the existing controller and only switches its view
			// context.
			if (_snakeArenaController != null)
			{
				_snakeArenaController.SetViewContext(model.Item1);
				return;
			}

			InitArenaControllers(model.Item1);
		}

		private void InitArenaControllers(IViewContext viewContext)
		{
			_snakeArenaController = _controllerFactory.CreateEx<SnakeArenaController>().Build();
			
			AddController(_snakeArenaController);

			// The controller is still added when the context is null; it then receives no context
			// until a later event sets one.
			if (viewContext != null)
				_snakeArenaController.SetViewContext(viewContext);
		}
	}
}
