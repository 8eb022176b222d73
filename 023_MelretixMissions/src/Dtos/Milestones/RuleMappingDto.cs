/*
 * Pairs a rule id with a lane id.
 */
namespace Melretix.Missions.Dtos.Milestones
{
    public class RuleMappingDto
    {
        public string ruleId;
        public string laneId;
    }
}
