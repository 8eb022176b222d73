/*
 * Keeps at most one context-specific main controller alive. On each view context change it removes
 * both the lobby and machine main controllers, then adds the one matching the new application
 * state; any other state leaves neither in place. An external communication controller is added
 * once at start and stays for the root's lifetime. A BackToLobby event on the General channel
 * removes only the machine controller, through the thread environment's marshalling. Stopping
 * detaches the context handler and disposes the event subscription.
 */
using System;
using EventBus;
using Monosyne.Ext;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.GameState;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Dashes.Assets;
using BRITEVEX.Dashes.Bank.Controller;
using BRITEVEX.Dashes.Common.Assets;
using BRITEVEX.Dashes.Common.Controller;
using BRITEVEX.Dashes.Common.Settings;
using BRITEVEX.Dashes.Controller;
using BRITEVEX.Dashes.RegularChallenges.Controller;
using BRITEVEX.Dashes.SuperChallenges.Controller;
using BRITEVEX.FeatureInfo.API;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Utils.Assets;
using BRITEVEX.PlayerProfile.API;

namespace BRITEVEX.Dashes.Controller
{
    public class DashesRootController : ControllerBase
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IThreadEnvironment _threadEnvironment;
        
        private IControllerBase _lobbyMainController;
        private IControllerBase _machineMainController;
        private IDisposable _subscription;

        public DashesRootController(IControllerFactory controllerFactory, 
            IObservableViewContext observableViewContext,
            IEventBusSubscriber eventBusSubscriber,
            IThreadEnvironment threadEnvironment)
        {
            _controllerFactory = controllerFactory;
            _observableViewContext = observableViewContext;
            _eventBusSubscriber = eventBusSubscriber;
            _threadEnvironment = threadEnvironment;
        }

        protected override void OnInitialize() {}

        protected override void OnStart()
        {
            _observableViewContext.ViewContextChanged += OnViewContextChanged;
            AddController<DashesExternalCommunicationController>();
            // The subscription handle is kept so that OnStop can dispose it.
            _subscription = _eventBusSubscriber.Subscribe<int>("General", "BackToLobby", OnBackToLobby);
        }

        private void OnBackToLobby(int d)
        {
            // Removal goes through MarshalAsync instead of running inside the event callback; the
            // lobby controller is then added by the next view context change.
            _threadEnvironment.MarshalAsync(DestroyMachineFlowsController);
        }

        private void OnViewContextChanged()
        {
            // Both controllers are removed first, so every context change rebuilds the matching
            // controller with the new view context instead of keeping an old one.
            DestroyMachineFlowsController();
            DestroyLobbyFlowsController();
            
            if (_observableViewContext.ViewContextApplicationState == ApplicationState.Lobby)
                _lobbyMainController = _lobbyMainController ?? AddController<DashesLobbyMainController>();
            else if (_observableViewContext.ViewContextApplicationState == ApplicationState.Machine)
                _machineMainController = _machineMainController ?? AddController<DashesMachineMainController>();
        }

        private T AddController<T>() where T : ControllerBase
        {
            // Each child receives the current view context right after it is built and before it
            // is attached to this controller.
            T d = _controllerFactory.CreateEx<T>(null).Build();
            d.SetViewContext(_observableViewContext.ViewContext);

            AddController(d);
            return d;
        }
        
        private void DestroyLobbyFlowsController()
        {
            if (_lobbyMainController != null)
            {
                RemoveController(_lobbyMainController);
                // Clearing the field after removal lets the next context change create a fresh
                // controller.
                _lobbyMainController = null;
            }
        }

        private void DestroyMachineFlowsController()
        {
            if (_machineMainController != null)
            {
                RemoveController(_machineMainController);
                // Clearing the field after removal makes a second removal, from a BackToLobby
                // event or a context change, do nothing.
                _machineMainController = null;
            }
        }

        protected override void OnStop()
        {
            _observableViewContext.ViewContextChanged -= OnViewContextChanged;
            _subscription.DisposeIfNotNull();
        }

        protected override void OnDispose() {}
    }
}
