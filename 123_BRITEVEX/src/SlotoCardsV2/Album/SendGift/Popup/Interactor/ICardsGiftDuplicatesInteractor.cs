/*
 * Fetches tradable cards info asynchronously as CardsTradableInfo; the cancellation token is
 * optional and defaults to none.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Model;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Interactor
{
    internal interface ICardsGiftDuplicatesInteractor
    {
        Task<CardsTradableInfo> GetTradableCards(CancellationToken token = default);
    }
}
