/*
 * States a milestone reward can take, from locked through reached and collected, or failed or
 * hidden.
 */
namespace BRITEVEX.XHunt.Common.Model
{
    public enum XHuntChaseMilestoneRewardState
    {
        Locked,
        Unreached,
        Reached,
        UnlockAnim,
        Collected,
        Failed,
        Hide
    }
}
