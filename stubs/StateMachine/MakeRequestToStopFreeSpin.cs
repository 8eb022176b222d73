// Stand-in written from the program's callers: StateMachine.MakeRequestToStopFreeSpin is used here but not held by this program.

namespace StateMachine
{
    public partial class MakeRequestToStopFreeSpin
    {
    }
}
