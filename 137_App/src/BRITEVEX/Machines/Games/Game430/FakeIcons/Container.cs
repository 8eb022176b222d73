// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game430.FakeIcons.Container is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game430.FakeIcons
{
    public partial class Container<T>
    {
        public Container() { }
        public Container(dynamic arg0, dynamic arg1) { }
    }
}
