// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.PickBonus.ExpandingWildsIconModelFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.PickBonus
{
    public partial class ExpandingWildsIconModelFactory
    {
        public ExpandingWildsIconModelFactory() { }
        public ExpandingWildsIconModelFactory(dynamic wilds, int slotRows) { }
    }
}
