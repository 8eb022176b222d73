// Stand-in written from the program's callers: AnimationActions.StateMachine.SimpleFloatingPopup is used here but not held by this program.

namespace AnimationActions.StateMachine
{
    public partial class SimpleFloatingPopup
    {
    }
}
