// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.PickBonus.DefaultIconModelFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.PickBonus
{
    public partial class DefaultIconModelFactory
    {
        public DefaultIconModelFactory() { }
        public DefaultIconModelFactory(int arg0) { }
    }
}
