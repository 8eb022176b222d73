/*
 * Receives the frame update callback, with the elapsed time as an int.
 */
namespace BRITEVEX.LevelMap.MapPopup.Helper.FramePulse
{
    public interface ILevelMapPopupUpdateFrameListener
    {
        void PopupUpdateFrame(int elapsedTime);
    }
}
