// Stand-in written from the program's callers: StateMachine.BeginMakeRequest is used here but not held by this program.

namespace StateMachine
{
    public partial class BeginMakeRequest
    {
    }
}
