/*
 * Challenge feature kinds. Their names are joined into the features segment of the list request
 * path.
 */
namespace BRITEVEX.ClansChallenges.API.Public
{
    public enum ClanChallengesFeatureType
    {
        Unknown = 0,
        Communal = 1,
        Mascot = 2,
        Arena,
        ClansChallenges,
        CompletedChallenges
    }
}
