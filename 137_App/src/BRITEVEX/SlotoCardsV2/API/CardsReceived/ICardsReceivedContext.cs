// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.API.CardsReceived.ICardsReceivedContext is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.API.CardsReceived
{
    public partial interface ICardsReceivedContext
    {
        dynamic ViewContext { get; set; }
    }
}
