// Stand-in written from the program's callers: Machines.MachineStateMachine.Controllers.Events.GetFeatureAnimationCommand is used here but not held by this program.

namespace Machines.MachineStateMachine.Controllers.Events
{
    public partial class GetFeatureAnimationCommand
    {
        public GetFeatureAnimationCommand() { }
        public GetFeatureAnimationCommand(dynamic featuresEventDto, string arg1, string arg2) { }
    }
}
