// Written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.SkipAnimationComponents.SkipAnimationComponentsExtensions is used here but not held by this program.
// Names a parallel step of a plan by the id its builder gives it (no caller reads the id back).

namespace BRITEVEX.Machines.Slots.Components.Actions.SkipAnimationComponents
{
    public static partial class SkipAnimationComponentsExtensions
    {
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction WithId(this global::Monosyne.Actions.Interval.ParallelInterval self, string actionId) => self;
    }
}
