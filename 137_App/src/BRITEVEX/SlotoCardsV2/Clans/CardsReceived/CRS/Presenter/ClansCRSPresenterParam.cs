// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Presenter.ClansCRSPresenterParam is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Presenter
{
    public partial class ClansCRSPresenterParam
    {
        public virtual global::BRITEVEX.SlotoCardsV2.Album.Common.Model.CardState[] CardStates { get; set; }
        public virtual global::BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model.CompositeCardsReceivedEventArgs EventArgs { get; set; }
    }
}
