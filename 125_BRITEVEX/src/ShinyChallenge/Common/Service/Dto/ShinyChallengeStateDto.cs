/*
 * Challenge state payload; the storage mutator uses only the first overflowRewardInfos entry.
 */
namespace BRITEVEX.ShinyChallenge.Common.Service.Dto
{
    internal class ShinyChallengeStateDto
    {
        public int requiredAmount;
        public int[] collectedCardIds;
        public ChallengeRewardInfosDto[] challengeRewardInfos;
        public ChallengeRewardInfosDto[] overflowRewardInfos;
    }
}
