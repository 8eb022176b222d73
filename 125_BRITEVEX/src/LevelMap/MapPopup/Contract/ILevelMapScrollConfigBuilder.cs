/*
 * Contract for deriving scroll curve settings from a popup scroll.
 */
using BRITEVEX.LevelMap.MapPopup.ViewModel;

namespace BRITEVEX.LevelMap.MapPopup.Contract
{
	public interface ILevelMapScrollConfigBuilder
	{
		LevelMapScrollConfig Build(ILevelMapPopupScroll parameters);
	}
}
