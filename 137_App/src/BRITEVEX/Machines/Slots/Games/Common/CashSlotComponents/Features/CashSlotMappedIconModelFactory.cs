// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.CashSlotMappedIconModelFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features
{
    public partial class CashSlotMappedIconModelFactory
    {
        public CashSlotMappedIconModelFactory() { }
        public CashSlotMappedIconModelFactory(int iconCount, global::System.Collections.Generic.KeyValuePair<int, int>[] soundMapping) { }
    }
}
