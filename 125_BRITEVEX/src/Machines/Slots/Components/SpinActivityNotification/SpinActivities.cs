/*
 * What a spin can contain: free spin, bonus, two jackpot kinds and a finished progressive.
 */
namespace BRITEVEX.Machines.Slots.Components.SpinActivityNotification
{
    public enum SpinActivities
    {
        IsFreeSpin,
        IsBonus,
        IsFeatureJackpot,
        IsMachineJackpot,
        IsProgressiveFinished
    }
}
