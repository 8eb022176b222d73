/*
 * Events for per-cell state changes, carrying reel and line, and for whole-slot state changes.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.IconReels
{
    public interface IIconReelFeedback
    {
        event IconReelStateChangedDelegate OnReelStateChanged;
        event IconReelSlotStateChangedDelegate OnSlotStateChanged;
    }
}
