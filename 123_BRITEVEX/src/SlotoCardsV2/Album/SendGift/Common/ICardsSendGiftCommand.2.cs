using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Common
{
    /// <summary>
    /// Gifts the listed cards to one receiver, optionally for a given iteration.
    /// </summary>
    internal interface ICardsSendGiftCommand
    {
        Task GiftCard(string receiver, int[] cardIds, int? iteration = null);
    }
}
