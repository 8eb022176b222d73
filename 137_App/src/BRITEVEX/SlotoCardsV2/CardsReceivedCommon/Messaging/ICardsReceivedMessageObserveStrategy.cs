// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.ICardsReceivedMessageObserveStrategy is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging
{
    public partial interface ICardsReceivedMessageObserveStrategy
    {
        void StartHandleReceivedCards();
        void StopHandleReceivedCards();
    }
}
