/*
 * Nudge direction; None is 0, the default value.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.NudgingWild
{
    public enum NudgingState
    {
        None,
        NudgingUp,
        NudgingDown,
    }
}
