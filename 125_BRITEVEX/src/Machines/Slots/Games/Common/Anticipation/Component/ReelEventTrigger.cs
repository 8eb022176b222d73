namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component
{
    /// <summary>
    /// Reel moments that can start an anticipation animation for a reel.
    /// </summary>
    public enum ReelEventTrigger
    {
        ReelDirectionChange,
        ReelStoped,
        ReelAppear,
        // The reel bounces as it stops (the dimming presenters react to it).
        ReelBounce
    }
}
