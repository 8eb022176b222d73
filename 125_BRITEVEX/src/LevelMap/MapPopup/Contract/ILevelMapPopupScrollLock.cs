/*
 * Holds a readable and writable flag that locks scrolling.
 */
namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    public interface ILevelMapPopupScrollLock
    {
        bool IsScrollLocked { get; set; }
    }
}
