/*
 * Lock state of the jackpot panel. Unknown is the zero default value.
 */
namespace BRITEVEX.SagaJackpot.Enum
{
    public enum SagaJackpotPanelLocksState
    {
        Unknown,
        AllLocked,
        AllUnlocked,
        PartiallyLocked
    }
}
