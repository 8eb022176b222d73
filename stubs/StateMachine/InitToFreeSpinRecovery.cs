// Stand-in written from the program's callers: StateMachine.InitToFreeSpinRecovery is used here but not held by this program.

namespace StateMachine
{
    public enum InitToFreeSpinRecovery
    {
    }
}
