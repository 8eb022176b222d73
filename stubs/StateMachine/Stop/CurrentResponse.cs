// Stand-in written from the program's callers: StateMachine.Stop.CurrentResponse is used here but not held by this program.

namespace StateMachine.Stop
{
    public partial class CurrentResponse
    {
    }
}
