/*
 * Milestone and configuration ids, which DtoMapper flattens onto MilestoneInfo.
 */
namespace Melretix.Missions.Dtos.Milestones
{
    public class MilestoneIdDto
    {
        public string milestoneId;
        public string milestoneConfigurationId;
    }
}
