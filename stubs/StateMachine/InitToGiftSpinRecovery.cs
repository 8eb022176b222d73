// Stand-in written from the program's callers: StateMachine.InitToGiftSpinRecovery is used here but not held by this program.

namespace StateMachine
{
    public partial class InitToGiftSpinRecovery
    {
    }
}
