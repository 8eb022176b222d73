/*
 * Current task states of a milestone, which DtoMapper maps into MilestoneProgress.
 */
namespace Melretix.Missions.Dtos.Milestones
{
    public class MilestoneProgressDto
    {
        public TaskInfoDto[] tasks;
    }
}
