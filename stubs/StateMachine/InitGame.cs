// Stand-in written from the program's callers: StateMachine.InitGame is used here but not held by this program.

namespace StateMachine
{
    public partial class InitGame
    {
    }
}
