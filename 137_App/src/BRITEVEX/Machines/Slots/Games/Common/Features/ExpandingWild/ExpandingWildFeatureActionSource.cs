// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild.ExpandingWildFeatureActionSource is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild
{
    public partial class ExpandingWildFeatureActionSource : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureActionSourceBase
    {
        public ExpandingWildFeatureActionSource() { }
        public ExpandingWildFeatureActionSource(string resourcePath, int reelEngineId) { }
        /// <summary>
        /// Each entry pairs a set name with a function that turns the builder's view info and the
        /// action context into one interval action to play.
        /// </summary>
        protected override global::System.Collections.Generic.Dictionary<string, global::System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, global::Monosyne.Actions.Interval.AbstractIntervalAction>> FillAnimationSets() => default;
        protected override void OnInitialize(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeContext featureInitializeContext) { }
        /// <summary>
        /// Its parameters and return type match the value type of the dictionary above, so it can
        /// be stored there as one of the animation sets.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction StartSetFunc(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo featureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext featureContext) => default;
    }
}
