using System.Threading.Tasks;

using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
using BRITEVEX.SlotoCardsV2.API.Gallery;

// ReSharper disable once CheckNamespace
namespace BRITEVEX.SlotoCardsV2.Album.Root.Interactor
{
    /// <summary>
    /// Handles moving the gallery past a completed iteration.
    /// </summary>
    public interface IGalleryCompletedIterationInteractor
    {
        int AlbumId { get; }
        int PreviousIteration { get; }
        
        ICollectionInfo CollectionInfo { get; }
        
        /// <summary>
        /// Check this before trying to finish the transition.
        /// </summary>
        Task<bool> IsTransitionAvailable();

        /// <summary>
        /// Finishes the transition and reports whether it worked.
        /// </summary>
        Task<bool> FinishTransition();
    }
}
