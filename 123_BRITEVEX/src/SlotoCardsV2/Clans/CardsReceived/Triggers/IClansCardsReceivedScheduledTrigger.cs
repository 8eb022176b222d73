/*
 * Adds to the shared scheduled trigger contract two void calls: one schedules clan cards-received,
 * one resets.
 */
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Triggers
{
    internal interface IClansCardsReceivedScheduledTrigger : ICardsReceivedScheduledTrigger
    {
        void ScheduleClansCardsReceived();
        void Reset();
    }
}
