// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ManualBalance.ManualBalanceEvent is used here but not held by this program.
// The slot event that adds an amount to the balance shown (a minigame's win).

namespace BRITEVEX.Machines.Slots.Games.Common.ManualBalance
{
    public class ManualBalanceEvent : global::Core.Controllers.Infra.Events.IEvent
    {
        public ManualBalanceEvent(double balance)
        {
            Balance = balance;
        }

        public double Balance { get; }
    }
}
