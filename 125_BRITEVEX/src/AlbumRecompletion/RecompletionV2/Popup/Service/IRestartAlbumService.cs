/*
 * Starts a new round for the given album id asynchronously.
 */
using System.Threading.Tasks;

namespace BRITEVEX.AlbumRecompletion.RecompletionV2.Popup.Service
{
    internal interface IRestartAlbumService
    {
        Task<Monosyne.Unit> StartNewAlbumRound(int albumId);
    }
}
