// The program's own contract for the level map's plain level item view (the scenes factory's CreateSimpleLevel).
namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    public interface ILevelMapLevelItemView : ILevelMapItemView
    {
    }
}
