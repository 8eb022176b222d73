/*
 * Lists the four states a single trophy can be in, from Available through NoEligible.
 */
namespace BRITEVEX.Trophies.Common.Model
{
    public enum TrophiesState
    {
        Available,
        Locked,
        Completed,
        NoEligible
    }
}
