// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.SkipAnimationComponents.SkipAnimationComponentsExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Actions.SkipAnimationComponents
{
    public static partial class SkipAnimationComponentsExtensions
    {
        public static dynamic FindAll<TT>(this global::System.Collections.Generic.IEnumerable<TT> self, global::System.Action<dynamic> arg0) => default;
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction WithId(this global::Monosyne.Actions.Interval.ParallelInterval self, dynamic startWildsActionId) => default;
    }
}
