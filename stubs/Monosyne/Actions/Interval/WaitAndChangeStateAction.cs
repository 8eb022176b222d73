// Stand-in written from the program's callers: Monosyne.Actions.Interval.WaitAndChangeStateAction is used here but not held by this program.

namespace Monosyne.Actions.Interval
{
    public partial class WaitAndChangeStateAction : global::Monosyne.Actions.Interval.AbstractIntervalAction
    {
        public WaitAndChangeStateAction() { }
        public WaitAndChangeStateAction(string waitState, string arg1, global::Monosyne.Scene.V3.ControlNode watermarkIcon) { }
        public WaitAndChangeStateAction(string startState, string staticState, dynamic icon, bool arg3) { }
    }
}
