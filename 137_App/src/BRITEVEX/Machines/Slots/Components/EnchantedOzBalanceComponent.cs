// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.EnchantedOzBalanceComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class EnchantedOzBalanceComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public virtual void AddBalanceManually(dynamic progressivePrizePool) { }
    }
}
