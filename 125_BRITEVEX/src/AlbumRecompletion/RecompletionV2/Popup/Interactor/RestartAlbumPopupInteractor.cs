/*
 * Forwards popup requests to two collaborators. The restart service starts a new album round, and
 * the dynamic assets provider supplies the popup's title, subtitle and cover URLs. No logic is
 * added beyond awaiting those calls.
 */
using Monosyne;
using BRITEVEX.AlbumRecompletion.Common.AssetsProvider;
using BRITEVEX.AlbumRecompletion.RecompletionV2.Popup.Service;
using System.Threading.Tasks;

namespace BRITEVEX.AlbumRecompletion.RecompletionV2.Popup.Interactor
{
    class RestartAlbumPopupInteractor : IRestartAlbumPopupInteractor
    {
        private readonly IRestartAlbumService _service;
        private readonly IDynamicAssetsProvider _assetsProvider;
        
        public RestartAlbumPopupInteractor(
            IRestartAlbumService service,
            IDynamicAssetsProvider assetsProvider)
        {
            _service = service;
            _assetsProvider = assetsProvider;
        }

        /// <summary>
        /// The service result is awaited and discarded, and Unit.Nothing is returned so the call
        /// fits the presenter's Task&lt;Unit&gt; chains.
        /// </summary>
        public async Task<Unit> StartNewAlbumRound(int albumId)
        {
            await _service.StartNewAlbumRound(albumId);

            return Unit.Nothing;
        }
        
        public async Task<string> GetTitleContentUrl(int albumId)
        {
            return await _assetsProvider.GetRestartPopupTitleContentUrl(albumId);
        }
        
        public async Task<string> GetSubtitleContentUrl(int albumId)
        {
            return await _assetsProvider.GetRestartPopupSubtitleContentUrl(albumId);
        }
        
        public async Task<string> GetAlbumCoverUrl(int albumId, int iteration)
        {
            return await _assetsProvider.GetAlbumCoverUrl(albumId, iteration);
        }
    }
}
