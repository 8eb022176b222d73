/*
 * Resolves, asynchronously and per set id, the set's image URL and its title logo URL.
 */
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    public interface ISetImagesUrlProvider
    {
        Task<string> ProvideImageUrl(int setId);
        Task<string> ProvideTitleLogoUrl(int setId);
    }
}
