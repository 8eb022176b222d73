// Stand-in written from the program's callers: Monosyne.Actions.Interval.RepeatInterval is used here but not held by this program.

namespace Monosyne.Actions.Interval
{
    public partial class RepeatInterval : global::Monosyne.Actions.Interval.AbstractIntervalAction
    {
        public RepeatInterval() { }
        public RepeatInterval(dynamic actionWin) { }
        public RepeatInterval(dynamic originalAction, int arg1) { }
    }
}
