/*
 * Marks a scroll container that is itself a scroll item, so by type one container can hold
 * another; position and angle are set only, and HasChildren reports whether any item remains.
 */
using Monosyne;

namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    public interface ILevelMapScrollContainer : ILevelMapScrollItem
    {
        void AddItemToContainer(ILevelMapScrollItem item);
        void RemoveItemFromContainer(ILevelMapScrollItem item);
        Vector2D Position { set; }
        float Angle { set; }
        bool HasChildren { get; }
    }
}
