/*
 * NotStarted and Completed equal Idle (0). Run follows Completed, so it is 1, the same value as
 * Ran.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Type
{
    public enum FeatureState
    {
        Idle,
        Ran,
        NotStarted = Idle,
        Completed = Idle,
        Run,
        Running,
        Started,
        Stopped,
        Off
    }
}
