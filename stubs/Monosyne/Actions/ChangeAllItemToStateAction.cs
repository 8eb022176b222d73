// Stand-in written from the program's callers: Monosyne.Actions.ChangeAllItemToStateAction is used here but not held by this program.

namespace Monosyne.Actions
{
    public partial class ChangeAllItemToStateAction : global::Monosyne.Actions.Interval.AbstractIntervalAction
    {
        public ChangeAllItemToStateAction() { }
        public ChangeAllItemToStateAction(dynamic objects, dynamic arg1, string arg2) { }
        public ChangeAllItemToStateAction(dynamic arg0, global::BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.IActionBuilder arg1, string arg2, bool arg3) { }
    }
}
