/*
 * Wrapper holding one milestone; a null wrapper or a null milestone maps to null.
 */
namespace Melretix.Missions.Dtos.Milestones
{
    public class MilestoneWrapperDto
    {
        public MilestoneDto milestone;
    }
}
