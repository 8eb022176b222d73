/*
 * States a challenge reward can be in; Unknown is the zero value that an unset field holds.
 */
namespace BRITEVEX.ClansChallenges.API.Public.Model
{
    public enum ChallengeRewardState
    {
        Unknown,
        Missed,
        InProgress,
        ReadyToCollect,
        Collected,
        Collectable,
        Locked,
        NotCollected,
        Pending
    }
}
