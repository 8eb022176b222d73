/*
 * Holds a succeeded challenge: the challenge and configuration ids, two milestone indexes and the
 * rewards.
 */
namespace BRITEVEX.LevelRushRally.Common.Service.Dto
{
    public class LevelRushRallyChallengeSucceedDto
    {
        public string levelUpChallengeId;
        public string configurationId;
        public int lastMilestoneIndex;
        public int milestoneIndex;
        public LevelRushRallyRewardDataDto[] rewards;
    }
}
