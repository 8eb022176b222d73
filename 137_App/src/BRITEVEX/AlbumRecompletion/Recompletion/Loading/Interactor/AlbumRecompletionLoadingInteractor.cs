/*
 * Asks the remote assets handler for everything under the recompletion tag and waits for it. The
 * returned bool comes straight from RequestAndWait, and the stop token is passed through so the
 * wait can be cancelled.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Loading.Interactor
{
    /// <summary>
    /// Loads the recompletion screens' remote assets (the same tag the restart flow loads).
    /// </summary>
    internal class AlbumRecompletionLoadingInteractor : IAlbumRecompletionLoadingInteractor
    {
        public const string AlbumRecompletionTag = "album_recompletion";
        private readonly IRemoteAssetsHandler _assetsHandler;

        public AlbumRecompletionLoadingInteractor(IRemoteAssetsHandler assetsHandler)
        {
            _assetsHandler = assetsHandler;
        }

        /// <summary>
        /// The loading presenter passes its dispose token here, so disposing the presenter cancels
        /// the wait.
        /// </summary>
        public Task<bool> LoadAssets(CancellationToken stopToken)
        {
            return _assetsHandler.RequestAndWait(AlbumRecompletionTag, stopToken);
        }
    }
}
