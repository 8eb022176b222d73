using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace BRITEVEX.AlbumRecompletion.Recompletion.AssetsProvider
{
#pragma warning disable CA1716
    /// <summary>
    /// Urls for recompletion images; these methods take no album id.
    /// </summary>
    internal interface IRecompletionDynamicAssetsProvider
    {
        /// <summary>
        /// Returns intro body image url.
        /// This method always return relative url with additional locale segment
        /// </summary>
        Task<string> GetIntroContentUrl();

        /// <summary>
        /// Returns intro title image url.
        /// This method always return relative url with additional locale segment
        /// </summary>
        Task<string> GetIntroTitleUrl();

        /// <summary>
        /// Returns main body image url.
        /// This method always return relative url with additional locale segment
        /// </summary>
        Task<string> GetRecompletionContentUrl();

        /// <summary>
        /// Returns main title image url.
        /// This method always return relative url with additional locale segment
        /// </summary>
        Task<string> GetRecompletionTitleUrl();

        /// <summary>
        /// Returns reward title image url.
        /// This method always return relative url with additional locale segment
        /// </summary>
        Task<string> GetRewardTitleUrl();
        
        /// <summary>
        /// Returns How To Screen image url. This url works for English only, other locales are not supported.
        /// </summary>
        Task<string> GetHowToScreenUrl();
    }
#pragma warning restore CA1716
}
