/*
 * Asks the remote assets handler to fetch all assets under a tag and waits for them. It logs an
 * error when loading reports false and returns the same boolean, so the caller decides how to
 * react to a failed load.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.ElevatorMiniGameAsSku.Common.AssetsLoading
{
	internal class ElevatorMiniGameAsSkuAssetsLoadingInteractor : IElevatorMiniGameAsSkuAssetsLoadingInteractor
	{
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("ElevatorMiniGameAsSkuAssetsLoadingInteractor");

		private readonly IRemoteAssetsHandler _assetsHandler;
		
		public ElevatorMiniGameAsSkuAssetsLoadingInteractor(IRemoteAssetsHandler assetsHandler)
		{
			_assetsHandler = assetsHandler;
		}
		
		public async Task<bool> LoadAssets(string assetsTag, CancellationToken stopToken)
		{
			var hasLoaded = await _assetsHandler.RequestAndWait(assetsTag, stopToken);
			if(!hasLoaded)
				Log.Error($"Assets with tag {assetsTag} weren't loaded");
            
			return hasLoaded;
		}
	}
}
