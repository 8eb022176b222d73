// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Presenter.ClansCardsReceivedMessageObserveStrategy is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Presenter
{
    public partial class ClansCardsReceivedMessageObserveStrategy
    {
    }
}
