/*
 * Top-level auctions controller that runs the initialization command and then adds the assets
 * controller. While started, it keeps at most one screen controller for the current view context:
 * the lobby one in the lobby, the machine one on a machine. Each view context change tears down
 * both and builds the one for the new state. On stop the screen controller is removed but
 * remembered, so the next start rebuilds it.
 */
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.GameState;
using SF.Common.Time;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Auctions.Command;
using BRITEVEX.Auctions.Controller.Flow;

namespace BRITEVEX.Auctions.Controller
{
	public class AuctionsRootController : ControllerBase
	{
		private readonly ICommandFactory _commandFactory;
		private readonly IControllerFactory _controllerFactory;
		private readonly IObservableViewContext _observableViewContext;

		private AuctionsMachineMainController _machineMainController;
		private AuctionsLobbyMainController _lobbyMainController;
		private bool _rebuildScreenController;

		public AuctionsRootController(ICommandFactory commandFactory, IControllerFactory controllerFactory, IObservableViewContext observableViewContext)
		{
			_commandFactory = commandFactory;
			_controllerFactory = controllerFactory;
			_observableViewContext = observableViewContext;
		}

		protected override void OnInitialize()
		{
			// The assets controller is added only after initialization completes, and not at all
			// if DisposeToken cancels first.
			InitAuctions().Then(AddAssetsController, DisposeToken);
		}

		private System.Threading.Tasks.Task InitAuctions()
		{
			return _commandFactory.Get<AuctionsInitializationCommand>().Execute(DisposeToken);
		}

		private void AddAssetsController()
		{
			var assetsController = _controllerFactory.CreateEx<AuctionsAssetsController>().Build();
			AddController(assetsController);
		}

		protected override void OnStart()
		{
			// Handled from start to stop.
			_observableViewContext.ViewContextChanged += OnViewContextChanged;

			// OnStop sets this flag when a screen controller existed; without it, a restart would
			// show nothing until the next view context change.
			if (_rebuildScreenController)
			{
				_rebuildScreenController = false;
				OnViewContextChanged();
			}
		}

		private void OnViewContextChanged()
		{
			DestroyMachineFlowsController();
			DestroyLobbyFlowsController();
			
			var state = _observableViewContext.ViewContextApplicationState;

			// Any state other than Lobby or Machine leaves no screen controller.
			if (state == ApplicationState.Lobby)
			{
				_lobbyMainController = _lobbyMainController ?? AddController<AuctionsLobbyMainController>();
			}
			else if (state == ApplicationState.Machine)
			{
				_machineMainController = _machineMainController ?? AddController<AuctionsMachineMainController>();
			}
		}

		private T AddController<T>() where T : ControllerBase
		{
			var controller = _controllerFactory.CreateEx<T>().Build();
			// The child receives the view context that is current when it is created.
			controller.SetViewContext(_observableViewContext.ViewContext);
			AddController(controller);
			return controller;
		}
		
		private void DestroyLobbyFlowsController()
		{
			if (_lobbyMainController == null)
				return;
			
			RemoveController(_lobbyMainController);
			_lobbyMainController = null;
		}

		private void DestroyMachineFlowsController()
		{
			if (_machineMainController == null)
				return;

			RemoveController(_machineMainController);
			_machineMainController = null;
		}

		protected override void OnStop()
		{
			_observableViewContext.ViewContextChanged -= OnViewContextChanged;

			// Recorded before the destroy calls below clear both fields.
			_rebuildScreenController = _lobbyMainController != null || _machineMainController != null;
			DestroyMachineFlowsController();
			DestroyLobbyFlowsController();
		}

		protected override void OnDispose()
		{
			// Detaches the handler even if OnStop did not run; removing a handler that is not
			// attached has no effect.
			_observableViewContext.ViewContextChanged -= OnViewContextChanged;
		}
	}
}
