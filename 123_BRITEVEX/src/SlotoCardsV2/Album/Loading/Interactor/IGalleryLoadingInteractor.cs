/*
 * Loads the gallery asynchronously with a stop token, reporting the outcome as a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.Loading.Interactor
{
    internal interface IGalleryLoadingInteractor
    {
        Task<bool> LoadGallery(CancellationToken stopToken);
    }
}
