// Stand-in written from the program's callers: StateMachine.Scatter.CurrentResponse.FreeSpins is used here but not held by this program.

namespace StateMachine.Scatter.CurrentResponse
{
    public enum FreeSpins
    {
    }
}
