// Stand-in written from the program's callers: GameStateMachine.MultiIndependentReelEngineEventSystemComponent is used here but not held by this program.

namespace GameStateMachine
{
    public partial class MultiIndependentReelEngineEventSystemComponent
    {
    }
}
