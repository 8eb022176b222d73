/*
 * Exposes scroll geometry: four points P0 to P3, start and finish X bounds, focus X values for
 * progress and the finish map, and the avatar focus distance; InitScroll takes the area and
 * visible content widths.
 */
using Monosyne;

namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    public interface ILevelMapPopupScroll
    {
        Vector2D P0 { get; }
        Vector2D P1 { get; }
        Vector2D P2 { get; }
        Vector2D P3 { get; }
        float ScrollStartX { get; }
        float ScrollFinishX { get; }
        float ProgressFocusX { get; }
        float FinishMapFocusX { get; }
        float AvatarFocusDistanceX { get; }

        void InitScroll(int scrollAreaWidth, int visibleContentWidth);
    }
}
