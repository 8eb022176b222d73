/*
 * Receives per-cell icon reel state changes and a callback after the rotation provider updates.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.IconReels.RotatingIcons
{
    public interface IRotationProviderObserver
    {
        void OnIconReelStateChanged(int reel, int line, IconReelSlotState newState);
        void OnPostUpdateRotationProvider();
    }
}
