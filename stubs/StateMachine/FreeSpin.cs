// Stand-in written from the program's callers: StateMachine.FreeSpin is used here but not held by this program.

namespace StateMachine
{
    public partial class FreeSpin
    {
    }
}
