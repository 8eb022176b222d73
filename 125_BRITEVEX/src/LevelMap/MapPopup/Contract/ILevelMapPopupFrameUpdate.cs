/*
 * Registers a frame update listener under a string key; the listener receives the elapsed time as
 * an int.
 */
using BRITEVEX.LevelMap.MapPopup.Helper.FramePulse;

namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    public interface ILevelMapPopupFrameUpdate
    {
        void RegisterFrameUpdateListener(string key, ILevelMapPopupUpdateFrameListener listener);
    }
}
