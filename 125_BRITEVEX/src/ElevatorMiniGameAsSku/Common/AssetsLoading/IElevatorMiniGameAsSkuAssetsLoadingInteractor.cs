/*
 * Internal contract that loads assets for a tag, can be stopped by a token, and yields a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ElevatorMiniGameAsSku.Common.AssetsLoading
{
	interface IElevatorMiniGameAsSkuAssetsLoadingInteractor
	{
		Task<bool> LoadAssets(string assetsTag, CancellationToken stopToken);
	}
}
