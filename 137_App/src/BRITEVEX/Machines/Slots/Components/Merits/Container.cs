// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Merits.Container is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Merits
{
    public partial class Container<T>
    {
        public Container() { }
        public Container(dynamic arg0, dynamic arg1) { }
    }
}
