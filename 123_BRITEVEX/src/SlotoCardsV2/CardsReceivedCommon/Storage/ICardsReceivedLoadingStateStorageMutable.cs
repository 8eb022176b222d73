/*
 * Holds a settable flag for whether the assets are loaded.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Storage
{
	public interface ICardsReceivedLoadingStateStorageMutable
	{
		bool AssetsLoaded { get; set; }
	}
}
