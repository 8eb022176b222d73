/*
 * Reasons an auto-spin run can stop; None is the default zero value.
 */
namespace BRITEVEX.Machines.Events
{
    public enum AutoSpinsFinishReason
    {
        None,
        Bonus,
        Scatter,
        OutOfMoney,
        QuitTheMachine,
        UserDecision,
        AutoSpinEnded
    }
}
