// Stand-in written from the program's callers: Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin.Transitions.StopToEndRespins is used here but not held by this program.

namespace Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin.Transitions
{
    public partial class StopToEndRespins<T>
    {
    }
}
