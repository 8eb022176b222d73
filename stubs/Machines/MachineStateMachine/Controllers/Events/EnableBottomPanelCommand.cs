// Stand-in written from the program's callers: Machines.MachineStateMachine.Controllers.Events.EnableBottomPanelCommand is used here but not held by this program.

namespace Machines.MachineStateMachine.Controllers.Events
{
    public partial class EnableBottomPanelCommand
    {
        public EnableBottomPanelCommand() { }
        public EnableBottomPanelCommand(dynamic arg0, global::Core.Events.EventSource enableChaetArea) { }
    }
}
