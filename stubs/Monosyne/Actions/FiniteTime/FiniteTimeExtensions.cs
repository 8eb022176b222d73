// Stand-in written from the program's callers: Monosyne.Actions.FiniteTime.FiniteTimeExtensions is used here but not held by this program.

namespace Monosyne.Actions.FiniteTime
{
    public static partial class FiniteTimeExtensions
    {
        public static global::System.Threading.Tasks.Task StartSequenceAsync(this global::Monosyne.Scene.V3.ContainerNode self, global::Monosyne.Actions.Interval.AbstractIntervalAction arg0, global::Monosyne.Actions.Interval.AbstractIntervalAction arg1, global::Monosyne.Actions.Interval.AbstractIntervalAction arg2, global::Monosyne.Actions.Interval.AbstractIntervalAction arg3, global::Monosyne.Actions.Interval.AbstractIntervalAction arg4, global::Monosyne.Actions.Interval.AbstractIntervalAction arg5, global::Monosyne.Actions.Interval.AbstractIntervalAction arg6, global::Monosyne.Actions.Interval.AbstractIntervalAction arg7, global::Monosyne.Actions.Interval.AbstractIntervalAction arg8, global::Monosyne.Actions.Interval.AbstractIntervalAction arg9) => default;
        public static global::System.Threading.Tasks.Task StartSequenceAsync(this global::Monosyne.Scene.V3.ContainerNode self, global::Monosyne.Actions.Interval.AbstractIntervalAction arg0, global::Monosyne.Actions.Interval.AbstractIntervalAction arg1, global::Monosyne.Actions.Interval.AbstractIntervalAction arg2, global::Monosyne.Actions.Interval.AbstractIntervalAction arg3, global::Monosyne.Actions.Interval.AbstractIntervalAction arg4, global::Monosyne.Actions.Interval.AbstractIntervalAction arg5) => default;
        public static global::System.Threading.Tasks.Task StartSequenceAsync(this global::Monosyne.Scene.V3.ContainerNode self, global::Monosyne.Actions.Interval.AbstractIntervalAction arg0, global::Monosyne.Actions.Interval.AbstractIntervalAction arg1, global::Monosyne.Actions.Interval.AbstractIntervalAction arg2, global::Monosyne.Actions.Interval.AbstractIntervalAction arg3, global::Monosyne.Actions.Interval.AbstractIntervalAction arg4, global::Monosyne.Actions.Interval.AbstractIntervalAction arg5, global::Monosyne.Actions.Interval.AbstractIntervalAction arg6) => default;
    }
}
