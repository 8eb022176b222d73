// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation.CashSlotAnticipatorPredicatesAggregator is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation
{
    public partial class CashSlotAnticipatorPredicatesAggregator
    {
    }
}
