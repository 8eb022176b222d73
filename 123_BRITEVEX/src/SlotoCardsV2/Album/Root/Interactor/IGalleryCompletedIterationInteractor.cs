/*
 * Contract for the completed-iteration transition: gives the album and the previous iteration, and
 * lets callers check for the transition tutorial and advance it.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.Album.Root.Interactor
{
    public interface IGalleryCompletedIterationInteractor
    {
        int AlbumId { get; }
        int PreviousIteration { get; }
        ICollectionInfo CollectionInfo { get; }
        Task<bool> IsTransitionAvailable();
        Task<bool> FinishTransition();
    }
}
