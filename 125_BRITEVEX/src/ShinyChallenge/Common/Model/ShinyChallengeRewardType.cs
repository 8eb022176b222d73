/*
 * Reward kinds; None has value zero, making it the enum's default.
 */
namespace BRITEVEX.ShinyChallenge.Common.Model
{
    internal enum ShinyChallengeRewardType
    {
        None,
        Coins,
        WildCard
    }
}
