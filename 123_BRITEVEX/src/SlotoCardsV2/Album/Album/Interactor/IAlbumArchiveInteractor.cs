/*
 * Album archive operations for the album screen: preload the archive and check that one exists,
 * open one album's archive inside a view context, and test whether an iteration is aggregated.
 * Preloading and opening are cancellable and report their outcome as a bool.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Album.Album.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Interactor
{
    interface IAlbumArchiveInteractor
    {
        Task<bool> PreloadArchive(CancellationToken cancellationToken);
        Task<bool> HasArchie();
        Task<bool> OpenArchive(IViewContext viewContext, int albumId, CancellationToken cancellationToken);
        bool IsAggregatedIteration(int albumId, int iterationId);
    }
}
