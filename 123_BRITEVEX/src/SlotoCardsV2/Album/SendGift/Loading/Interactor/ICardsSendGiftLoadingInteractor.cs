/*
 * Loads send-gift assets asynchronously with a cancellation token, reporting the outcome as a
 * bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Loading.Interactor
{
    internal interface ICardsSendGiftLoadingInteractor
    {
        Task<bool> LoadAssets(CancellationToken token);
    }
}
