// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ProgressiveMeter.ProgressiveMeterActionSource is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ProgressiveMeter
{
    public partial class ProgressiveMeterActionSource : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureActionSourceBase
    {
        /// <summary>
        /// Returns null, the default for AbstractIntervalAction, for any view info and context;
        /// RestoreProgressiveCollectionFunc below does the same.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction AnimateProgressiveMeterFunc(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo featureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext featureContext) => default;
        /// <summary>
        /// All arguments but the duration are dynamic, so member access on them binds at run time;
        /// as written it returns the default, null, for any input.
        /// </summary>
        public virtual dynamic GetProgressPanelAnimationAction(dynamic progressBarPanel, dynamic progressBar, dynamic previousProgress, dynamic currentProgress, dynamic progressSize, float progressMoveDuration, dynamic previousProgressSize) => default;
        /// <summary>
        /// Does nothing with the initialize context, so ProgressBar and ProgressBarPanel are not
        /// filled here and keep whatever a caller assigned, null by default.
        /// </summary>
        protected override void OnInitialize(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeContext featureInitializeContext) { }
        /// <summary>
        /// Dynamic and not set by this class; reads and calls through it are bound at run time.
        /// </summary>
        public virtual dynamic ProgressBar { get; set; }
        public virtual dynamic ProgressBarPanel { get; set; }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction RestoreProgressiveCollectionFunc(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo featureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext featureContext) => default;
        /// <summary>
        /// Returns a new empty dictionary, so no animation name is mapped to
        /// AnimateProgressiveMeterFunc or RestoreProgressiveCollectionFunc by this class.
        /// </summary>
        protected override global::System.Collections.Generic.Dictionary<string, global::System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, global::Monosyne.Actions.Interval.AbstractIntervalAction>> FillAnimationSets() => new global::System.Collections.Generic.Dictionary<string, global::System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, global::Monosyne.Actions.Interval.AbstractIntervalAction>>();
    }
}
