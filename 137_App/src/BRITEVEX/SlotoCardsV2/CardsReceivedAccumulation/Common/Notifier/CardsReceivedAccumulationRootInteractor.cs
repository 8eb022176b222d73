// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Notifier.CardsReceivedAccumulationRootInteractor is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Notifier
{
    public partial class CardsReceivedAccumulationRootInteractor
    {
    }
}
