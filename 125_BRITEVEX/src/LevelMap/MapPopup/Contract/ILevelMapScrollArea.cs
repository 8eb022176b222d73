/*
 * Adds scroll containers to the scrollable area and removes them.
 */
namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    public interface ILevelMapScrollArea
    {
        void AddContainerToArea(ILevelMapScrollContainer item);
        void RemoveContainerFromArea(ILevelMapScrollContainer item);
    }
}
