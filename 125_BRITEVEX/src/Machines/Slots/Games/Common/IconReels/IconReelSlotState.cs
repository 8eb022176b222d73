namespace BRITEVEX.Machines.Slots.Games.Common.IconReels
{
    /// <summary>
    /// Explicit values keep the states stable if members are reordered; None is the default.
    /// </summary>
    public enum IconReelSlotState
    {
        None = 0,

        Idle = 1,
        Animating = 2,

        // currently slot has some icons rotating but at least one icon is still waiting for stop
        Stopping = 3
    }
    /// <summary>
    /// Raised for the whole slot, so it carries no reel or line index.
    /// </summary>
    public delegate void IconReelSlotStateChangedDelegate(IconReelSlotState newState);
    public delegate void IconReelStateChangedDelegate(int reelIndex, int lineIndex, IconReelSlotState newState);
}
