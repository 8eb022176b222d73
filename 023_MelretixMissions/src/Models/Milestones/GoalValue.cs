/*
 * One goal property; Value is untyped and is copied as it was in the DTO.
 */
namespace Melretix.Missions.Models.Milestones
{
    public class GoalValue
    {
        public string PropertyName { get; set; }

        public object Value { get; set; }
    }
}
