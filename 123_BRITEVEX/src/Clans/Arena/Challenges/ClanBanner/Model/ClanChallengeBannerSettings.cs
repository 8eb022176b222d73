/*
 * Holds the fixed settings for clan challenge banners: the feature id, a display time of 5000 ms
 * (5 s) and a priority that depends on the challenge state.
 */
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Clans.Arena.Challenges.ClanBanner.Model
{
    public static class ClanChallengeBannerSettings
    {
        public static readonly string FeatureId = GameFeatureString.ClanChallenges.Id;
        
        public const int BannerDisplayTimeMs = 5000;
        
        /// <summary>
        /// Active maps to 2 and every other state, including Completed and Expired, maps to 4.
        /// </summary>
        public static int GetBannerPriority(ClanChallengeItemState state)
        {
            switch (state)
            {
                case ClanChallengeItemState.Active:
                    return 2;
                default:
                    return 4;
            }
        }
    }
}
