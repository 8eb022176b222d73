/*
 * Lists milestone states with fixed values; Unknown is 4, not 0, so default is PendingStart.
 */
namespace BRITEVEX.LevelRushRally.Common.Model
{
    public enum LevelRushRallyMilestoneStateType
    {
        PendingStart = 0,
        PendingMilestoneSucceed = 1,
        Active = 2,
        PendingFailed = 3,
        Unknown = 4
    }
}
