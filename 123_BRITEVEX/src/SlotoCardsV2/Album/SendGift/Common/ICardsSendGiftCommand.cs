/*
 * Contract for gifting card ids to one receiver, with an optional iteration.
 */
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Common
{
    internal interface ICardsSendGiftCommand
    {
        Task GiftCard(string receiver, int[] cardIds, int? iteration = null);
    }
}
