// Stand-in written from the program's callers: StateMachine.Bonus.CurrentResponse is used here but not held by this program.

namespace StateMachine.Bonus
{
    public partial class CurrentResponse
    {
    }
}
