/*
 * Map view setup: skin ids, an asset tag, the UI configuration, and a factory method that creates
 * the map selection popup from an IUIFactory.
 */
using BRITEVEX.MyDearPuppyMap.UI.Configuration;
using BRITEVEX.MyDearPuppyMap.UI.View;
using SF.Common.View;

namespace BRITEVEX.MyDearPuppyMap.Registration.Configuration
{
	public interface IMapViewConfiguration
	{
		int[] SkinIds { get; }

		string MapAssetTag { get; }

		IMapUIConfiguration MapUIConfiguration { get; }

		IMapSelectionPopup CreateMapSelectionPopup(IUIFactory uiFactory);
	}
}
