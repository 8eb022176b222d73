// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ManualBalance.ManualBalanceEvent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ManualBalance
{
    public partial class ManualBalanceEvent
    {
        public ManualBalanceEvent() { }
        public ManualBalanceEvent(double balance) { }
    }
}
