// Stand-in written from the program's callers: Monosyne.Actions.Interval.SeriesAction is used here but not held by this program.

namespace Monosyne.Actions.Interval
{
    public partial class SeriesAction
    {
        public SeriesAction() { }
        public SeriesAction(global::Monosyne.Actions.Interval.AbstractIntervalAction arg0, global::Monosyne.Actions.Interval.AbstractIntervalAction arg1) { }
        public SeriesAction(dynamic arg0, dynamic arg1, global::Monosyne.Actions.Interval.AbstractIntervalAction baseAction) { }
    }
}
