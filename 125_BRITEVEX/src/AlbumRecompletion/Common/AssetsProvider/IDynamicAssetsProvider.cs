using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace BRITEVEX.AlbumRecompletion.Common.AssetsProvider
{
#pragma warning disable CA1716
    /// <summary>
    /// Resolves dynamic image urls for album restart and conversion popups, keyed by album id.
    /// </summary>
    internal interface IDynamicAssetsProvider
    {
        /// <summary>
        /// Returns PopUp title image url.
        /// This method always return relative url with additional locale segment
        /// </summary>
        /// <param name="albumId">Album id</param>
        Task<string> GetRestartPopupTitleContentUrl(int albumId);
        
        /// <summary>
        /// Returns PopUp subtitle image url.
        /// This method always return relative url with additional locale segment
        /// </summary>
        /// <param name="albumId">Album id</param>
        Task<string> GetRestartPopupSubtitleContentUrl(int albumId);
        
        /// <summary>
        /// Returns Conversion PopUp content image url without locale segment.
        /// </summary>
        /// <param name="albumId">Album id</param>
        Task<string> GeConversionPopupContentUrl(int albumId); 

        /// <summary>
        /// Returns How To Screen image url. This url works for English only, other locales are not supported.
        /// </summary>
        /// <param name="albumId">Album id</param>
        Task<string> GetHowToScreenUrl(int albumId);
        
        /// <summary>
        /// Returns absolute album cover url. For odd iteration cover url will be switched with 'b'
        /// </summary>
        /// <param name="albumId">Album id</param>
        /// <param name="iteration">1-based album iteration</param>
        Task<string> GetAlbumCoverUrl(int albumId, int iteration);
    }
#pragma warning restore CA1716
}
