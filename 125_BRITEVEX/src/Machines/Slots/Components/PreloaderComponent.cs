/*
 * Raises the SlotReady event of MachinesEventAggregator when the state machine exits its InitGame
 * state. The handler is attached in OnStart and detached in OnStop, so exits outside that window
 * raise nothing.
 */
using Core.Controllers.Scenarios;
using Fsm.States;

namespace BRITEVEX.Machines.Slots.Components
{
    public class PreloaderComponent : SlotComponentBase
    {
        private readonly MachinesEventAggregator _machinesEventAggregator;

        public PreloaderComponent(MachinesEventAggregator machinesEventAggregator)
        {
            _machinesEventAggregator = machinesEventAggregator;
        }

        protected override void OnStart()
        {
            base.OnStart();
            StateMachine.InitGame.Exited += InitGameOnExited;
        }

        protected override void OnStop()
        {
            StateMachine.InitGame.Exited -= InitGameOnExited;
            base.OnStop();
        }

        private void InitGameOnExited()
        {
            _machinesEventAggregator.SlotReady.Raise();
        }
    }
}
