/*
 * Two directions for matching a total bet: lower-or-equal or higher-or-equal.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.BetSelection
{
    public enum SetTotalBetMode
    {
        LowerOrEqual,
        HigherOrEqual
    }
}
