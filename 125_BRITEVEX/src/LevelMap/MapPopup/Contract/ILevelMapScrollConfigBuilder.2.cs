using BRITEVEX.LevelMap.MapPopup.ViewModel;
using BRITEVEX.LevelMap.View;

namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    /// <summary>
    /// Builds the scroll config from the popup scroll geometry.
    /// </summary>
    public interface ILevelMapScrollConfigBuilder
    {
        LevelMapScrollConfig Build(ILevelMapPopupScroll parameters);
    }
}
