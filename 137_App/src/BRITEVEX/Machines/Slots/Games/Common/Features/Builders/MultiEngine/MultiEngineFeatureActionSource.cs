// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine.MultiEngineFeatureActionSource is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine
{
    public partial class MultiEngineFeatureActionSource<T> : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureActionSourceBase
    {
        /// <summary>
        /// This constructor sets no state, and neither does the dictionary constructor.
        /// </summary>
        public MultiEngineFeatureActionSource() { }
        /// <summary>
        /// Returns default, which is null, for every animation set id.
        /// </summary>
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.IActionBuilder CreateActionBuilder(string animationSetId) => default;
        /// <summary>
        /// Returns default, which is null, whatever id, view info and context it gets, so a caller
        /// receives no interval action from this source.
        /// </summary>
        public override global::Monosyne.Actions.Interval.AbstractIntervalAction GetAnimationById(string animationSetId, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo featureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext featureContext) => default;
        /// <summary>
        /// The per-engine action sources keyed by engine index are accepted but not stored. None of
        /// them is initialized or asked for an animation.
        /// </summary>
        public MultiEngineFeatureActionSource(global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureActionSourceBase> builders) { }
        /// <summary>
        /// A new empty map is returned on each call, so no animation set id is registered here.
        /// </summary>
        protected override global::System.Collections.Generic.Dictionary<string, global::System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, global::Monosyne.Actions.Interval.AbstractIntervalAction>> FillAnimationSets() => new global::System.Collections.Generic.Dictionary<string, global::System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, global::Monosyne.Actions.Interval.AbstractIntervalAction>>();
        /// <summary>
        /// Keeps nothing from the initialize context and initializes no other source.
        /// </summary>
        protected override void OnInitialize(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeContext featureInitializeContext) { }
    }
}
