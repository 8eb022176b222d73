using BRITEVEX.LevelMap.MapPopup.ViewModel;

namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    /// <summary>
    /// Builds the popup view model from the collected data.
    /// </summary>
    public interface ILevelMapPopupViewModelBuilder
    {
        LevelMapPopupViewModel Build(LevelMapCollectedData parameters);
    }
}
