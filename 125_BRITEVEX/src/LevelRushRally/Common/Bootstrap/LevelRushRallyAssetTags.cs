/*
 * Holds asset tag strings for the milestone succeed, arena, challenge failed and completed scenes;
 * as consts they are compiled into callers, so changing one needs its dependents rebuilt.
 */
namespace BRITEVEX.LevelRushRally.Common.Bootstrap
{
    public static class LevelRushRallyAssetTags
    {
        public const string LevelRushMilestoneSucceedTag = "levelrushrally_milestone_succeed";
        public const string LevelRushRallyArenaTag = "levelrushrally_arena";
        public const string LevelRushChallengeFailedAssetTag = "levelrushrally_failed";
        public const string LevelRushRallyCompletedTag = "levelrushrally_completed";
    }
}
