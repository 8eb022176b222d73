/*
 * Requests the remote assets tagged "album_conversion_banner" and waits for them, passing the stop
 * token so the wait can be cancelled.
 */
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using System.Threading;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Loading.Interactor
{
    internal class LobbyBannerLoadingInteractor : ILobbyBannerLoadingInteractor
    {
        public const string AlbumConversionBannerAssetsTag = "album_conversion_banner";

        private readonly IRemoteAssetsHandler _assetsHandler;

        public LobbyBannerLoadingInteractor(IRemoteAssetsHandler assetsManager)
        {
            _assetsHandler = assetsManager;
        }

        /// <summary>
        /// The result comes straight from RequestAndWait, and this method adds no handling of its
        /// own, so exceptions reach the caller.
        /// </summary>
        public async Task<bool> LoadAssets(CancellationToken stopToken)
        {
            return
                await _assetsHandler.RequestAndWait(AlbumConversionBannerAssetsTag, stopToken);
        }
    }
}
