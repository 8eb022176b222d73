/*
 * Keeps one saga-jackpot child controller that matches the current application state: the lobby
 * controller in Lobby, the machine controller in Machine, and none in any other state. Each
 * view-context change removes both children and builds the matching one, setting the current view
 * context on it before adding it. Stopping unsubscribes and destroys the children but remembers
 * whether any existed, so that the next start rebuilds them.
 */
using Autofac;
using JetBrains.Annotations;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.SagaJackpot.Controller
{
	[UsedImplicitly]
	public class SagaJackpotRootController : ControllerBase
	{
		private readonly IControllerFactory _controllerFactory;
		private readonly IObservableViewContext _observableViewContext;
		private SagaJackpotLobbyMainController _lobbyMainController;
		private SagaJackpotMachineMainController _machineMainController;
		/// <summary>
		/// Set by OnStop when a child existed; OnStart clears it and rebuilds once.
		/// </summary>
		private bool _rebuildScreenController;

		public SagaJackpotRootController( IControllerFactory controllerFactory, IObservableViewContext observableViewContext)
		{
			_controllerFactory = controllerFactory;
			_observableViewContext = observableViewContext;
		}

		protected override void OnInitialize()
		{
		}

		protected override void OnStart()
		{
			_observableViewContext.ViewContextChanged += OnViewContextChanged;

			// Without this step a restarted controller would have no child until the next
			// view-context change, because the handler runs only on changes.
			if (_rebuildScreenController)
			{
				_rebuildScreenController = false;
				OnViewContextChanged();
			}
		}

		private void OnViewContextChanged()
		{
			DestroyLobbyController();
			DestroyMachineController();
			if (_observableViewContext.ViewContextApplicationState == SF.Common.GameState.ApplicationState.Lobby)
			{
				// Both fields were just cleared, so ??= always builds a new controller here.
				_lobbyMainController ??= AddController<SagaJackpotLobbyMainController>();
			}
			else if (_observableViewContext.ViewContextApplicationState == SF.Common.GameState.ApplicationState.Machine)
			{
				_machineMainController ??= AddController<SagaJackpotMachineMainController>();
			}
		}

		private T AddController<T>() where T : ControllerBase
		{
			// The view context is set before the controller is added as a child.
			T controller = _controllerFactory.CreateEx<T>().Build();
			controller.SetViewContext(_observableViewContext.ViewContext);
			AddController(controller);
			return controller;
		}
		
		private void DestroyLobbyController()
		{
			if (_lobbyMainController != null)
			{
				RemoveController(_lobbyMainController);
				_lobbyMainController = null;
			}
		}
		
		private void DestroyMachineController()
		{
			if (_machineMainController != null)
			{
				RemoveController(_machineMainController);
				_machineMainController = null;
			}
		}

		protected override void OnStop()
		{
			_observableViewContext.ViewContextChanged -= OnViewContextChanged;

			_rebuildScreenController = _lobbyMainController != null || _machineMainController != null;
			DestroyLobbyController();
			DestroyMachineController();
		}

		protected override void OnDispose()
		{
			_observableViewContext.ViewContextChanged -= OnViewContextChanged;
		}
	}
}
