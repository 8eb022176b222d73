// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Info.Stack is used here but not held by this program.
// A stacked icon: a reel symbol (the machine table lists it among a machine's symbols), with the stacked icon's id and the
// two counts its callers give, as a symbol takes them.

namespace BRITEVEX.Machines.Slots.Info
{
    public partial class Stack : global::ReelsEngine.Symbol
    {
        public Stack(int stackedIconId, int arg1, int arg2) : base(stackedIconId, arg1, arg2) { }
    }
}
