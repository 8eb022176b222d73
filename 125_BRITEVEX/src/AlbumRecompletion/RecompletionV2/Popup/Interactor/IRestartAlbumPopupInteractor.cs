using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace BRITEVEX.AlbumRecompletion.RecompletionV2.Popup.Interactor
{
    /// <summary>
    /// Restart popup logic: starts a new album round and gives the urls.
    /// </summary>
    internal interface IRestartAlbumPopupInteractor
    {
        /// <summary>
        /// Starts the next round on the server for this album.
        /// </summary>
        Task<Monosyne.Unit> StartNewAlbumRound(int albumId);
        
        /// <summary>
        /// Returns PopUp title image url.
        /// This method always return relative url with additional locale segment
        /// </summary>
        Task<string> GetTitleContentUrl(int albumId);
        
        /// <summary>
        /// Returns PopUp subtitle image url.
        /// This method always return relative url with additional locale segment
        /// </summary>
        Task<string> GetSubtitleContentUrl(int albumId);
        
        /// <summary>
        /// Returns absolute album cover url. For odd iteration cover url will be switched with 'b'
        /// </summary>
        /// <param name="albumId">Album id</param>
        /// <param name="iteration">1-based album iteration</param>
        Task<string> GetAlbumCoverUrl(int albumId, int iteration);
    }
}
