/*
 * Loads wild card assets asynchronously with a token, reporting the outcome as a bool, and keeps
 * the wild card asset tag beside it.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Loading.Interactor
{
    internal interface IWildCardLoadingInteractor
    {
        Task<bool> LoadAssets(CancellationToken token);
    }

    /// <summary>
    /// As a const, the tag is copied into callers at compile time.
    /// </summary>
    internal static class WildCardAssetsTag
    {
        public const string WildCardTag = "slotocardsv2_wildcard";
    }
}
