// Stand-in written from the program's callers: BRITEVEX.AnimationActions.Hierarchy.NudgingWildFeatureActionSource is used here but not held by this program.

namespace BRITEVEX.AnimationActions.Hierarchy
{
    public partial class NudgingWildFeatureActionSource : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureActionSourceBase
    {
        public NudgingWildFeatureActionSource() { }
        public virtual dynamic CollectAnimActions(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.Progressibe.NudgingWildFeatureDto currentViewDto, global::BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.ResourceReference nudgingResource) => default;
        public virtual dynamic CollectPositionActions(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext featureContext, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.Progressibe.NudgingWildFeatureDto currentViewDto, global::BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.ResourceReference nudgingResource) => default;
        public virtual dynamic CollectStaticActions(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.Progressibe.NudgingWildFeatureDto currentViewDto, global::BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.ResourceReference nudgingResource) => default;
        public virtual global::Monosyne.Scene.V3.ContainerNode FeatureHolder { get; set; }
        /// <summary>The nudge its subclasses play (381's "Start Set").</summary>
        protected override global::System.Collections.Generic.Dictionary<string, global::System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, global::Monosyne.Actions.Interval.AbstractIntervalAction>> FillAnimationSets() =>
            new global::System.Collections.Generic.Dictionary<string, global::System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, global::Monosyne.Actions.Interval.AbstractIntervalAction>> { { "Start Set", StartSetFunc } };
        public NudgingWildFeatureActionSource(string nudgingWildPath, string nudgingWildItemPattern) { }
        public virtual string NudgingWildPath { get; set; }
        protected override void OnInitialize(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeContext featureInitializeContext) { }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction PlayNudgingWildSound(global::Monosyne.Scene.V3.AbstractNode sceneObject) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction StartSetFunc(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo featureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext featureContext) => default;
        public virtual global::ReelsEngine.ReelEngine _reelEngine { get; set; }
        public virtual global::System.Collections.Generic.List<global::ReelsEngine.Symbol> _symbols { get; set; }
    }
}
