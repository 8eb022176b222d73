/*
 * Pairs a card's face data with its indication data so one view can set both at once. CardId reads
 * the id from the face data.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View {
    public class IndicatedCardViewData {
        public IndicatedCardViewData(CardViewData cardViewData, CardIndicationViewData indicationViewData) {
            CardViewData = cardViewData;
            IndicationViewData = indicationViewData;
        }

        public int CardId => CardViewData.Id;

        public CardViewData CardViewData { get; }
        public CardIndicationViewData IndicationViewData { get; }
    }
}
