/*
 * Pairs a card id with a sender id; both properties are settable.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model
{
    public class ClanCardReceivedSenderInfo
    {
        public int CardId { get; set; }

        public string SenderId { get; set; }
    }
}
