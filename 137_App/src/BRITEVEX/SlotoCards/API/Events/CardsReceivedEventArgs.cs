using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.SlotoCards.API.Events
{
    /// <summary>
    /// Cards the legacy album received in one message: the cards, the albums they touch, what gave them and whether
    /// the view of them closes by itself.
    /// </summary>
    public class CardsReceivedEventArgs
    {
        public CardsReceivedEventArgs(CardModel[] cardModels, int[] affectedAlbumIds, string triggerType, bool autoClose, string messageId)
        {
            CardModels = cardModels;
            AffectedAlbumIds = affectedAlbumIds;
            TriggerType = triggerType;
            AutoClose = autoClose;
            MessageId = messageId;
        }

        public CardModel[] CardModels { get; }
        public int[] AffectedAlbumIds { get; }
        public string TriggerType { get; }
        public bool AutoClose { get; }
        public string MessageId { get; }
    }
}
