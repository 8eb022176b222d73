/*
 * Holds the asset type name used to look up custom reward images.
 */
namespace BRITEVEX.ClansChallenges.API.Model
{
    internal class ClanChallengesAssetsConst
    {
        public const string ChallengeRewardCustomImage = "ChallengeRewardCustomImage";
    }
}
