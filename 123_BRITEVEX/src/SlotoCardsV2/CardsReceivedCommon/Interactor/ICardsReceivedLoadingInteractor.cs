/*
 * An async, cancellable asset load that returns a bool, plus a flag for whether the assets are
 * loaded.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Interactor
{

	interface ICardsReceivedLoadingInteractor
	{
		Task<bool> LoadAssets(CancellationToken stopToken);

		bool IsAssetsLoaded { get; }
	}
}
