/*
 * One goal property; value is untyped and DtoMapper copies it unchanged.
 */
namespace Melretix.Missions.Dtos.Milestones
{
    public class GoalValueDto
    {
        public string propertyName;
        public object value;
    }
}
