// Stand-in written from the program's callers: Monosyne.Actions.Interval.SequenceInterval is used here but not held by this program.

namespace Monosyne.Actions.Interval
{
    public partial class SequenceInterval : global::Monosyne.Actions.Interval.AbstractIntervalAction
    {
        public SequenceInterval() { }
        public virtual dynamic Done { get; set; }
        public virtual float DurationInMilliseconds { get; set; }
        public SequenceInterval(dynamic actions) { }
        public SequenceInterval(dynamic decrease, dynamic increase) { }
        public SequenceInterval(dynamic startAction, dynamic arg1, dynamic endAction) { }
        public SequenceInterval(dynamic arg0, dynamic transform, dynamic arg2, dynamic parallel) { }
        public SequenceInterval(dynamic flyingBrickAction, dynamic arg1, dynamic arg2, dynamic arg3, dynamic arg4) { }
        public SequenceInterval(global::Monosyne.Actions.FuncIntervalAction arg0, dynamic arg1, dynamic transform, global::Monosyne.Actions.FuncIntervalAction arg3, global::Monosyne.Actions.FuncIntervalAction arg4, global::Monosyne.Actions.Interval.ParallelInterval parallel) { }
        public SequenceInterval(global::Monosyne.Actions.FuncIntervalAction arg0, global::Monosyne.Actions.FuncIntervalAction showNewWinAmountMultiplier, dynamic playMultiplier, global::Monosyne.Actions.Interval.AbstractIntervalAction showNewWinAmount, global::Monosyne.Actions.Interval.ParallelInterval parallelIAs, dynamic arg5, global::Monosyne.Actions.FuncIntervalAction arg6) { }
        public SequenceInterval(dynamic arg0, dynamic arg1, dynamic arg2, dynamic arg3, global::Monosyne.Actions.FuncIntervalAction arg4, global::Monosyne.Actions.FuncIntervalAction arg5, dynamic arg6, global::Monosyne.Actions.FuncIntervalAction arg7) { }
    }
}
