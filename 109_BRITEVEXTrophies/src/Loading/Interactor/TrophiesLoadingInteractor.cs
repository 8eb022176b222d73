/*
 * Loads the static assets for a tag by handing the work to the remote assets handler, returning
 * its Task<bool> and passing the cancellation token straight through.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Trophies.Loading.Interactor
{
	public class TrophiesLoadingInteractor : ITrophiesLoadingInteractor
	{
		private readonly IRemoteAssetsHandler _assetsHandler;

		public TrophiesLoadingInteractor (IRemoteAssetsHandler assetsHandler)
		{
			_assetsHandler = assetsHandler;
		}

		public Task<bool> LoadStaticAssets (string assetsTag, CancellationToken stopToken)
		{
			return _assetsHandler.RequestAndWait (assetsTag, stopToken);
		}
	}
}
