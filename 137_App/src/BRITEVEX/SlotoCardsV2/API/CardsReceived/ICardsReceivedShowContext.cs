// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.API.CardsReceived.ICardsReceivedShowContext is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.API.CardsReceived
{
    public partial interface ICardsReceivedShowContext
    {
        string Source { get; set; }
    }
}
