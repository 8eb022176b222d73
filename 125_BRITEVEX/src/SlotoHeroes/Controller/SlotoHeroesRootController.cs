/*
 * Acts as the root of the SlotoHeroes module. On the first start it builds the lobby flow, widget
 * activation and reward controllers and attaches them as children with AddController. A machine
 * flow controller is created from each "SlotReady" event, using its machine id, and removed on
 * "SlotDisposed". The machine subscriptions are made in OnInitialize, so they work independently
 * of whether OnStart has run.
 */
using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using BRITEVEX.AutofacExtensions.Factories;
using XLog;

namespace BRITEVEX.SlotoHeroes.Controller
{
    public class SlotoHeroesRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("SlotoHeroesRootController");

        private readonly ControllerFactory _controllerContext;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private SlotoHeroesLobbyFlowController _lobbyFlowController;
        private SlotoHeroesMachineFlowController _machineFlowController;
        /// <summary>
        /// This field is never reset, so stopping and starting again never rebuilds the child
        /// controllers.
        /// </summary>
        private bool _started;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public SlotoHeroesRootController(ControllerFactory controllerContext, IEventBusSubscriber eventBusSubscriber)
        {
            _controllerContext = controllerContext;
            _eventBusSubscriber = eventBusSubscriber;
            _started = false;
        }

        protected override void OnInitialize()
        {
            // The int payload is the machine id, which is passed on to InitMachineController.
            _subscriptions.Add(_eventBusSubscriber.Subscribe<int>("BRITEVEX.Machines:SlotActivities", "SlotReady", InitMachineController));
            _subscriptions.Add(_eventBusSubscriber.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed", OnSlotDisposed));
        }

        protected override void OnStart()
        {
            if (_started)
            {
                return;
            }

            _started = true;
            InitLobbyController();
            AddWidgetActivatorController();
            AddRewardController();
        }

        protected override void OnStop()
        {
        }

        private void InitLobbyController()
        {
            if (!IsControllerAlive)
            {
                return;
            }

            Log.Debug(LogCategory.Feature, "SlotoHeroes module. InitSlotoHeroesLobbyController.");

            // The warning does not stop creation. A new controller is built and the field is
            // overwritten, without RemoveController being called on the previous one.
            if (_lobbyFlowController != null)
            {
                Log.Warn(LogCategory.Feature, "SlotoHeroesLobbyFlowController already exists.");
                // This breaks only into an attached debugger; normal runs just log the warning.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
            }

            _lobbyFlowController = _controllerContext.CreateEx<SlotoHeroesLobbyFlowController>().Build();
            AddController(_lobbyFlowController);
        }

        private void InitMachineController(int machineId)
        {
            if (!IsControllerAlive)
            {
                return;
            }

            Log.Debug(LogCategory.Feature, "SlotoHeroes module. OnSlotEntered.");

            if (_machineFlowController != null)
            {
                Log.Warn(LogCategory.Feature, "SlotoHeroesMachineFlowController already exists.");
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
            }

            _machineFlowController = _controllerContext.CreateEx<SlotoHeroesMachineFlowController>().Build();
            AddController(_machineFlowController);
            // The child is attached first and only then told which machine was entered.
            _machineFlowController.InitOnMachineEntered(machineId);
        }

        protected override void OnDispose()
        {
            // Only the bus subscriptions are released here; this method does nothing with the
            // child controllers.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        private void OnSlotDisposed()
        {
            TryToRemoveSlotoHeroesMachineController();
        }

        private void TryToRemoveSlotoHeroesMachineController()
        {
            // The null check makes a SlotDisposed without a prior SlotReady, or a repeated one, a
            // no-op. Clearing the field lets the next SlotReady build a fresh controller without
            // the duplicate warning.
            if (_machineFlowController != null)
            {
                RemoveController(_machineFlowController);
                _machineFlowController = null;
            }
        }
        
        private void AddWidgetActivatorController()
        {
            // Neither this controller nor the reward controller is kept in a field, so this class
            // never removes them on its own.
            var c = _controllerContext.CreateEx<SlotoHeroesWidgetActivationController>().Build();
            AddController(c);
        }

        private void AddRewardController()
        {
            var c = _controllerContext.CreateEx<SlotoHeroesRewardController>().Build();
            AddController(c);
        }
    }
}
