// Stand-in written from the program's callers: StateMachine.MakeRequest.CurrentResponse.FreeSpins is used here but not held by this program.

namespace StateMachine.MakeRequest.CurrentResponse
{
    public partial class FreeSpins
    {
    }
}
