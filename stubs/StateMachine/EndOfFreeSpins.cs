// Stand-in written from the program's callers: StateMachine.EndOfFreeSpins is used here but not held by this program.

namespace StateMachine
{
    public partial class EndOfFreeSpins
    {
    }
}
