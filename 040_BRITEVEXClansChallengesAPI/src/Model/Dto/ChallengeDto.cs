/*
 * Field-only shapes for challenge data: a challenge with its goal, progress, timing and rewards;
 * the list wrapper; one reward; and the collect request body. The field names of
 * ChallengeRewardCollectRequestDto are the JSON keys that JsonConvert writes for the collect POST.
 */
using BRITEVEX.Bundles.API.Model.Dto;

namespace BRITEVEX.ClansChallenges.API.Model.Dto
{
    public class ChallengeDto
    {
        public string challengeId;
        public string feature;
        public int position;
        public long assetId;
        public long challengeEndsInMillis;
        public long challengeStartsInMillis;
        public int goal;
        public int progress;
        public ChallengeRewardDto[] rewards;
    }

    public class ClanChallengesDto
    {
        public ChallengeDto[] challenges;
    }

    public class ChallengeRewardDto
    {
        public string bundleId;
        /// <summary>
        /// int.MinValue marks an unset position, and IsRewardDtoValid rejects it. rewardId starts
        /// as an empty string, not null.
        /// </summary>
        public int progressPosition = int.MinValue;
        public string rewardId = string.Empty;
        public long? assetId;
        public BundleDto rewardResponse;
        public int milestoneId;
    }

    public class ChallengeRewardCollectRequestDto
    {
        public string clanId;
        public string challengeId;
        public string rewardId;
    }
}
