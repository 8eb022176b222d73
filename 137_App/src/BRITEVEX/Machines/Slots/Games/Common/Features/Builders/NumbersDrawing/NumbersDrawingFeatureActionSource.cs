// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NumbersDrawing.NumbersDrawingFeatureActionSource is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NumbersDrawing
{
    public partial class NumbersDrawingFeatureActionSource : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureActionSourceBase
    {
        public NumbersDrawingFeatureActionSource() { }
        /// <summary>
        /// Like the two protected action functions below, returns null, the default for
        /// AbstractIntervalAction, whatever view info and context it gets.
        /// </summary>
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction AddRessouurceToHolderFunc(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo featureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext featureContext) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction DoBeforeEndAction(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo featureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext featureContext) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction IconsAnimationAction(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo featureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext featureContext) => default;
        /// <summary>
        /// Has no initial value, so it stays null until a caller sets it.
        /// </summary>
        public virtual string IconsResourcePath { get; set; }
        public NumbersDrawingFeatureActionSource(int arg0) { }
        /// <summary>
        /// Returns a new empty dictionary on each call, so this class maps no animation name to any
        /// of its action functions.
        /// </summary>
        protected override global::System.Collections.Generic.Dictionary<string, global::System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, global::Monosyne.Actions.Interval.AbstractIntervalAction>> FillAnimationSets() => new global::System.Collections.Generic.Dictionary<string, global::System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, global::Monosyne.Actions.Interval.AbstractIntervalAction>>();
        /// <summary>
        /// Caches the dispatcher and reel engine from the initialize context so the action
        /// functions can reach them later; both stay null until this runs.
        /// </summary>
        protected override void OnInitialize(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeContext featureInitializeContext)
        {
            // Taken as given, so a context with no dispatcher leaves this null.
            SlotEventDispatcher = featureInitializeContext.EventDispatcher;
            // A null ReelEngines falls back to an empty array, so FirstOrDefault gives null
            // instead of throwing; with engines A and B in the context, A is kept.
            ReelsEngine = global::System.Linq.Enumerable.FirstOrDefault(featureInitializeContext.ReelEngines ?? new global::ReelsEngine.ReelEngine[0]);
        }

        /// <summary>The reel engine whose icons the drawn numbers go on (the machine's first).</summary>
        protected global::ReelsEngine.ReelEngine ReelsEngine { get; set; }
        /// <summary>
        /// Set from the initialize context's EventDispatcher in OnInitialize; a second initialize
        /// replaces it.
        /// </summary>
        protected global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher SlotEventDispatcher { get; set; }
    }
}
