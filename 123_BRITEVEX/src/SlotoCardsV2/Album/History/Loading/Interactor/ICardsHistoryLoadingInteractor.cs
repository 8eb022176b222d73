/*
 * Loads cards history assets asynchronously with a stop token, reporting the outcome as a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.History.Loading.Interactor
{
    internal interface ICardsHistoryLoadingInteractor
    {
        Task<bool> LoadAssets(CancellationToken stopToken);
    }
}
