/*
 * Contract for building the level-map popup view model from collected data.
 */
using BRITEVEX.LevelMap.MapPopup.ViewModel;

namespace BRITEVEX.LevelMap.MapPopup.Contract
{
	public interface ILevelMapPopupViewModelBuilder
	{
		LevelMapPopupViewModel Build(LevelMapCollectedData parameters);
	}
}
