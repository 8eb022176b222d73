/*
 * Lists the medal tiers of a machine's trophy status; None is the zero default.
 */
namespace BRITEVEX.Trophies.Common.Model
{
    public enum TrophiesStatus
    {
        None,
        Bronze,
        Silver,
        Gold
    }
}
