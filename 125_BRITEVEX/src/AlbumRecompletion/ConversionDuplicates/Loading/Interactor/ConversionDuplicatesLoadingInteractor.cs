/*
 * Requests the remote assets tagged "album_recompletion" and waits for them. It returns the
 * handler's boolean result and passes the caller's cancellation token through to the request.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.Loading.Interactor
{
    internal class ConversionDuplicatesLoadingInteractor : IConversionDuplicatesLoadingInteractor
    {
        public const string AlbumRecompletionTag=  "album_recompletion";

        private readonly IRemoteAssetsHandler _assetsHandler;

        public ConversionDuplicatesLoadingInteractor(IRemoteAssetsHandler assetsManager)
        {
            _assetsHandler = assetsManager;
        }

        public async Task<bool> LoadAssets(CancellationToken stopToken)
        {
            return await _assetsHandler
                .RequestAndWait(AlbumRecompletionTag, stopToken);
        }
    }
}
