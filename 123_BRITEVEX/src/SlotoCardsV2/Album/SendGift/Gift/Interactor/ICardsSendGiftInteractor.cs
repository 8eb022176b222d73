/*
 * Gifts cards asynchronously to a receiver string by an array of card ids.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Gift.Interactor
{
    internal interface ICardsSendGiftInteractor
    {
        /// <summary>
        /// iteration defaults to null and token to none, so only receiver and cardIds are required.
        /// </summary>
        Task GiftCard(string receiver, int[] cardIds, int? iteration = default, CancellationToken token = default);
    }
}
