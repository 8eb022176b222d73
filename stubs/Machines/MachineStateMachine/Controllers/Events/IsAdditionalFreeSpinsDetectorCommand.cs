// Stand-in written from the program's callers: Machines.MachineStateMachine.Controllers.Events.IsAdditionalFreeSpinsDetectorCommand is used here but not held by this program.

namespace Machines.MachineStateMachine.Controllers.Events
{
    public partial class IsAdditionalFreeSpinsDetectorCommand
    {
        public IsAdditionalFreeSpinsDetectorCommand() { }
        public IsAdditionalFreeSpinsDetectorCommand(dynamic currentResponse, dynamic previousResponse) { }
    }
}
