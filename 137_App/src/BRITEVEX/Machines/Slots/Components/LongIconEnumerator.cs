// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.LongIconEnumerator is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class LongIconEnumerator : global::ReelsEngine.IIconEnumerator
    {
        public LongIconEnumerator() { }
        public LongIconEnumerator(int slotColumns, int slotRows, dynamic longIcons) { }
    }
}
