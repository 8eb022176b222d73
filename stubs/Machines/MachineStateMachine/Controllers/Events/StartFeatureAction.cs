// Stand-in written from the program's callers: Machines.MachineStateMachine.Controllers.Events.StartFeatureAction is used here but not held by this program.

namespace Machines.MachineStateMachine.Controllers.Events
{
    public partial class StartFeatureAction
    {
        public StartFeatureAction() { }
        public StartFeatureAction(string arg0, int arg1, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher) { }
    }
}
