/*
 * Initializes rules assets asynchronously, exposes the number of rule images, and gives an image
 * URL for a page index.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.Album.Rules.Interactor
{
    public interface IRulesInteractor
    {
        int ImageCount { get; }

        Task<Unit> InitializeAssets(CancellationToken cancellationToken);

        string GetImageUrl(int pageIndex);
    }
}
