/*
 * Holds a challenge as deserialized from the service: its ids, every milestone config and the
 * milestone now in progress.
 */
namespace BRITEVEX.LevelRushRally.Common.Service.Dto
{
    public class LevelRushRallyChallengeDto
    {
        public string id;        
        public string configurationId;
        public LevelRushRallyMilestoneConfigDto[] challengeMilestones;
        public LevelRushRallyMilestoneDto currentMilestone;
    }
}
