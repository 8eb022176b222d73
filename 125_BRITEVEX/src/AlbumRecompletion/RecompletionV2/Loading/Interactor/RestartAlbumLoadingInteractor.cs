/*
 * Loads the remote assets under the album-recompletion tag by asking the assets handler for that
 * tag and awaiting the boolean it reports, passing the stop token through so cancellation reaches
 * the handler.
 */
using BRITEVEX.RemoteResourcesExtensions.Assets;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.AlbumRecompletion.RecompletionV2.Loading.Interactor
{
    internal class RestartAlbumLoadingInteractor : IRestartAlbumLoadingInteractor
    {
        public const string AlbumRecompletionTag = "album_recompletion";
        private readonly IRemoteAssetsHandler _assetsHandler;

        public RestartAlbumLoadingInteractor(IRemoteAssetsHandler assetsManager)
        {
            _assetsHandler = assetsManager;
        }

        public async Task<bool> LoadAssets(CancellationToken stopToken)
        {
            return await _assetsHandler.RequestAndWait(AlbumRecompletionTag, stopToken);
        }
    }
}
