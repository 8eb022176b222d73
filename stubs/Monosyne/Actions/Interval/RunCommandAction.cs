// Stand-in written from the program's callers: Monosyne.Actions.Interval.RunCommandAction is used here but not held by this program.

namespace Monosyne.Actions.Interval
{
    public partial class RunCommandAction : global::Monosyne.Actions.Interval.AbstractIntervalAction
    {
        public RunCommandAction() { }
        public RunCommandAction(dynamic arg0) { }
        public RunCommandAction(dynamic arg0, bool wait) { }
    }
}
