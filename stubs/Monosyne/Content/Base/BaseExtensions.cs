// Stand-in written from the program's callers: Monosyne.Content.Base.BaseExtensions is used here but not held by this program.

namespace Monosyne.Content.Base
{
    public static partial class BaseExtensions
    {
        public static global::System.Threading.Tasks.Task StartSequenceAsync(this global::Monosyne.Scene.V3.AbstractNode self, global::Monosyne.Actions.Interval.AbstractIntervalAction arg0, global::Monosyne.Actions.Interval.SequenceInterval arg1) => default;
        public static global::System.Threading.Tasks.Task StartSequenceAsync(this global::Monosyne.Scene.V3.AbstractNode self, global::Monosyne.Actions.Interval.AbstractIntervalAction arg0, global::Monosyne.Actions.Interval.AbstractIntervalAction arg1, global::Monosyne.Actions.Interval.AbstractIntervalAction arg2, global::Monosyne.Actions.Interval.AbstractIntervalAction arg3, global::Monosyne.Actions.Interval.AbstractIntervalAction arg4) => default;
    }
}
