/*
 * Reward entry whose name is later mapped to a reward type, paired with a numeric value.
 */
namespace BRITEVEX.ShinyChallenge.Common.Service.Dto
{
    internal class ChallengeRewardInfosDto
    {
        public string name;
        public double value;
    }
}
