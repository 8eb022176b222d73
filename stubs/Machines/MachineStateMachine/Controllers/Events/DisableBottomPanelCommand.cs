// Stand-in written from the program's callers: Machines.MachineStateMachine.Controllers.Events.DisableBottomPanelCommand is used here but not held by this program.

namespace Machines.MachineStateMachine.Controllers.Events
{
    public partial class DisableBottomPanelCommand
    {
        public DisableBottomPanelCommand() { }
        public DisableBottomPanelCommand(dynamic arg0, global::Core.Events.EventSource disableCheatArea) { }
    }
}
