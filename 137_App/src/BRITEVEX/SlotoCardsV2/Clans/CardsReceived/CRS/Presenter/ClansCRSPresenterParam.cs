using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Presenter
{
    /// <summary>
    /// What the clan's cards-received popup shows: the cards received and the messages they came in.
    /// </summary>
    public class ClansCRSPresenterParam
    {
        public CardState[] CardStates { get; set; }

        public CompositeCardsReceivedEventArgs EventArgs { get; set; }
    }
}
