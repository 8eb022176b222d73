/*
 * Exposes an album id and an iteration, and asynchronously checks whether ace challenge progress
 * is available.
 */
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.Interactor
{
    public interface IAlbumAceChallengeIndicationInteractor
    {
        int AlbumId { get; }
        int Iteration { get; }
        Task<bool> IsAceChallengeProgressAvailable();
    }
}
