/*
 * Named upper-case values for a booster's type text in BoosterInfo.Type.
 */
namespace Melretix.Missions.Models.Boosters
{
    public static class BoosterTypes
    {
        public const string ProgressMultiplier = @"PROGRESS_MULTIPLIER";
        public const string MilestoneFinisher  = @"MILESTONE_FINISHER";
    }
}
