// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.LongIconModelFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class LongIconModelFactory
    {
        public LongIconModelFactory() { }
        public LongIconModelFactory(int arg0) { }
    }
}
