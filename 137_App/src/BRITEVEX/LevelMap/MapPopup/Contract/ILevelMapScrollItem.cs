// The program's own contract for what the level map scroll holds (an item view or a container of them); the
// containers take only scene nodes.
namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    public interface ILevelMapScrollItem
    {
    }
}
