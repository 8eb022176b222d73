/*
 * Milestone popup outcome; Undefined is the zero default and is distinct from Failed.
 */
namespace BRITEVEX.LevelMap {
    public enum LevelMapMilestonePopupResult {
        Undefined,
        Failed,
        Success
    }
}
