// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Info.Stack is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Info
{
    public partial class Stack
    {
        public Stack() { }
        public Stack(int stackedIconId, int arg1, int arg2) { }
    }
}
