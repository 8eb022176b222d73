// Stand-in for the reel engine's action plan builder (Monosyne.Actions.Interval.BaseActionPlanBuilder), written from its callers:
// the reel engine, line model and renderer, activators and icon lists a machine's plan builder works with, kept as given;
// its plans start the engine's reels at the spin's speed and stop them on the result's view reels.

namespace Monosyne.Actions.Interval
{
    public partial class BaseActionPlanBuilder : global::BRITEVEX.Contracts.Slots.AbstractActionPlanBuilder
    {
        public BaseActionPlanBuilder() { }
        public BaseActionPlanBuilder(global::ReelsEngine.ReelEngine engine, global::ReelsEngine.Lines.ILineModel lineModel, global::BRITEVEX.ReelsEngine.IReelsLinesObject lineRenderer, string animationName, global::ReelsEngine.IReelAnimationActivator anticipatorActivator, global::ReelsEngine.IReelAnimationActivator wildActivator, global::ReelsEngine.IReelAnimationActivator featureActivator, global::System.Collections.Generic.List<int> wildIcons, global::System.Collections.Generic.List<int> scatterIcons, global::ReelsEngine.IWildEnumerator wildEnumerator)
        {
            this.engine = engine;
            this.lineModel = lineModel;
            this.lineRenderer = lineRenderer;
            this.animationName = animationName;
            this.anticipatorActivator = anticipatorActivator;
            this.wildActivator = wildActivator;
            this.featureActivator = featureActivator;
            WildIcons = wildIcons;
            ScatterIcons = scatterIcons;
            WildEnumerator = wildEnumerator;
            // The reels' count, by which a win line's icon indexes run across the reels.
            reelCount = engine?.ReelConfig?.ReelCount ?? 0;
        }
        public BaseActionPlanBuilder(global::ReelsEngine.ReelEngine engine, global::ReelsEngine.Lines.ILineModel lineModel, global::BRITEVEX.ReelsEngine.IReelsLinesObject lineRenderer, string animationName, global::ReelsEngine.IReelAnimationActivator anticipatorActivator, global::ReelsEngine.IReelAnimationActivator wildActivator, global::ReelsEngine.IReelAnimationActivator featureActivator, global::System.Collections.Generic.List<int> wildIcons, global::System.Collections.Generic.List<int> scatterIcons, global::ReelsEngine.IWildEnumerator wildEnumerator, global::BRITEVEX.Machines.SlotEngine.ArtEngine.Core.ArtEngineComponent artEngineComponent, global::BRITEVEX.Machines.Slots.Components.Actions.SkipAnimationComponents.FinishAnimationComponent skipAnimationComponent)
            : this(engine, lineModel, lineRenderer, animationName, anticipatorActivator, wildActivator, featureActivator, wildIcons, scatterIcons, wildEnumerator)
        {
            this.artEngineComponent = artEngineComponent;
            this.skipAnimationComponent = skipAnimationComponent;
        }
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildAutoSpinsLineAnimation(global::System.Collections.Generic.List<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, global::ReelsEngine.BaseGame.Config.ISpinConfig config, global::ReelsEngine.IReelSoundModel sounds) => LineAnimation();
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildBonusLineAnimation(global::System.Collections.Generic.List<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, global::ReelsEngine.BaseGame.Config.ISpinConfig config, global::ReelsEngine.BaseGame.Config.IAnticipationConfig anticipatorConfig, global::ReelsEngine.IReelSoundModel sounds) => LineAnimation();
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildFreeSpinsLineAnimation(global::System.Collections.Generic.List<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, global::ReelsEngine.BaseGame.Config.ISpinConfig config, global::ReelsEngine.IReelSoundModel sounds) => LineAnimation();
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildRegularLineAnimation(global::System.Collections.Generic.List<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, global::ReelsEngine.BaseGame.Config.ISpinConfig config, global::ReelsEngine.IReelSoundModel sounds) => LineAnimation();
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildScatterLineAnimation(global::System.Collections.Generic.List<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, global::ReelsEngine.BaseGame.Config.ISpinConfig config, global::ReelsEngine.BaseGame.Config.IAnticipationConfig anticipatorConfig, global::ReelsEngine.IReelSoundModel sounds) => LineAnimation();
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildStartSpinPlan(global::ReelsEngine.BaseGame.Config.ISpinConfig config, global::ReelsEngine.IReelSoundModel sounds, global::ReelsEngine.BaseGame.Config.IAnticipationConfig anticipatorConfig) =>
            new global::Monosyne.Actions.FuncIntervalAction(() =>
            {
                for (var reel = 0; reel < config.Directions.Length; reel++)
                    engine.Start(reel, new global::Monosyne.Vector2D(0, config.SpinSpeed * config.Directions[reel]), config.AccelerationDuration);
            });
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildStopAnticipatedSpinPlan(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, global::ReelsEngine.BaseGame.Config.IAnticipationConfig config, global::ReelsEngine.BaseGame.Config.ISpinConfig spinConfig, global::ReelsEngine.IReelSoundModel sounds) => BuildStopRegularSpinPlan(viewReels, spinConfig, sounds);
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildStopAnticipatorAnimations(global::ReelsEngine.BaseGame.Config.IAnticipationConfig anticipatorConfig) => new global::Monosyne.Actions.Interval.EmptyIntervalAction();
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildStopRegularSpinPlan(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, global::ReelsEngine.BaseGame.Config.ISpinConfig config, global::ReelsEngine.IReelSoundModel sounds) =>
            new global::Monosyne.Actions.FuncIntervalAction(() =>
            {
                for (var reel = 0; reel < viewReels.Count; reel++)
                    engine.Stop(reel, viewReels[reel]);
            });
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildTriggerEnableBPAction() => new global::Monosyne.Actions.Interval.EmptyIntervalAction();
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction CheckAnticipationsBehavior(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, global::ReelsEngine.BaseGame.Config.IAnticipationConfig anticipationConfig, global::ReelsEngine.BaseGame.Config.ISpinConfig freeSpinConfig, global::ReelsEngine.IReelSoundModel freeSpinSoundModel) =>
            freeSpinConfig.UseAnticipation ? BuildStopAnticipatedSpinPlan(viewReels, anticipationConfig, freeSpinConfig, freeSpinSoundModel)
                : BuildStopRegularSpinPlan(viewReels, freeSpinConfig, freeSpinSoundModel);
        /// <summary>A win's line animation: the engine's renderer draws nothing, so it is done at once.</summary>
        private static global::Monosyne.Actions.Interval.AbstractIntervalAction LineAnimation() => new global::Monosyne.Actions.Interval.EmptyIntervalAction();
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction Delay(float animDuration) => new global::Monosyne.Actions.Interval.EmptyIntervalAction(animDuration);
        protected virtual global::System.Collections.Generic.List<global::Monosyne.Actions.Interval.AbstractIntervalAction> GetBonusLineActions(global::BRITEVEX.ReelsEngine.AnimationLinesData data, global::System.Collections.Generic.List<global::Monosyne.Actions.Interval.AbstractIntervalAction> startWilds, global::System.Collections.Generic.List<global::Monosyne.Actions.Interval.AbstractIntervalAction> stopWilds, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, global::ReelsEngine.BaseGame.Config.ISpinConfig config, global::ReelsEngine.IReelSoundModel sounds) => default;
        protected virtual global::System.Collections.Generic.List<global::Monosyne.Actions.Interval.AbstractIntervalAction> GetRegularLineActions(global::BRITEVEX.ReelsEngine.AnimationLinesData data, global::System.Collections.Generic.List<global::Monosyne.Actions.Interval.AbstractIntervalAction> startWilds, global::System.Collections.Generic.List<global::Monosyne.Actions.Interval.AbstractIntervalAction> stopWilds, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, global::ReelsEngine.BaseGame.Config.ISpinConfig config, global::ReelsEngine.IReelSoundModel sounds) => default;
        protected virtual global::System.Collections.Generic.List<global::Monosyne.Actions.Interval.AbstractIntervalAction> GetScatterLineActions(global::BRITEVEX.ReelsEngine.AnimationLinesData data, global::System.Collections.Generic.List<global::Monosyne.Actions.Interval.AbstractIntervalAction> startWilds, global::System.Collections.Generic.List<global::Monosyne.Actions.Interval.AbstractIntervalAction> stopWilds, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, global::ReelsEngine.BaseGame.Config.ISpinConfig config, global::ReelsEngine.BaseGame.Config.IAnticipationConfig anticipatorConfig, global::ReelsEngine.IReelSoundModel sounds, bool noWinLinesExceptScatter) => default;
        public virtual void InitData(global::System.Collections.Generic.Dictionary<string, object> data) { }
        public virtual void InsertSkippableActions(global::BRITEVEX.Machines.Slots.Common.EditableSequenceInterval resultAction, int count) { }
        public virtual global::ReelsEngine.BaseGame.AnimationLinesDataItem MakeExcludedLineDataItem(global::ReelsEngine.BaseGame.ReelNetAPI.Line scat, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels) => default;
        /// <summary>The win line's cells (its icon indexes run across the reels, row by row), each with its icon, animated unless
        /// it is the icon given.</summary>
        public virtual global::ReelsEngine.BaseGame.AnimationLinesDataItem MakeExcludedLineDataItem(global::ReelsEngine.BaseGame.ReelNetAPI.Line winLine, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, int arg2)
        {
            var item = new global::ReelsEngine.BaseGame.AnimationLinesDataItem();
            foreach (var index in winLine.IconsIndexes)
            {
                int reel = index % viewReels.Count, row = index / viewReels.Count;
                item.IconsBatch.Add(new global::ReelsEngine.BaseGame.IconIndex(reel, row, viewReels[reel][row], viewReels[reel][row] != arg2));
            }
            return item;
        }
        public virtual global::System.Collections.Generic.List<int> ScatterIcons { get; set; }
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction StartAnimationOnIcon(global::ReelsEngine.ReelEngine engine, int reelId, int rowId, string arg3) => default;
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction StartLineAnimations(global::ReelsEngine.ReelEngine engine, global::BRITEVEX.ReelsEngine.IReelsLinesObject lineRenderer, global::BRITEVEX.ReelsEngine.AnimationLinesData animationLines, string animationName, float arg4, int blinkIterations, global::System.Collections.Generic.List<int> wildIcons, global::ReelsEngine.IWildEnumerator wildEnumerator, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, global::ReelsEngine.IReelAnimationActivator wildActivator) => default;
        public virtual string StartWildsActionId { get; set; } = "StartWilds";
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction StopAnimationOnIcon(global::ReelsEngine.ReelEngine engine, int reelId, int rowId, string arg3) => default;
        public virtual global::ReelsEngine.IWildEnumerator WildEnumerator { get; set; }
        public virtual global::System.Collections.Generic.List<int> WildIcons { get; set; }
        /// <summary>The bonus icons (a subclass adds its own to them).</summary>
        public virtual global::System.Collections.Generic.List<int> _bonusIcons { get; set; } = new global::System.Collections.Generic.List<int>();
        public virtual string animationName { get; set; }
        public virtual global::ReelsEngine.IReelAnimationActivator anticipatorActivator { get; set; }
        public virtual global::ReelsEngine.IReelAnimationActivator featureActivator { get; set; }
        public virtual global::BRITEVEX.Machines.SlotEngine.ArtEngine.Core.ArtEngineComponent artEngineComponent { get; set; }
        public virtual global::ReelsEngine.ReelEngine engine { get; set; }
        public virtual global::ReelsEngine.Lines.ILineModel lineModel { get; set; }
        public virtual global::BRITEVEX.ReelsEngine.IReelsLinesObject lineRenderer { get; set; }
        public virtual int reelCount { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Components.Actions.SkipAnimationComponents.FinishAnimationComponent skipAnimationComponent { get; set; }
        public virtual global::ReelsEngine.IReelAnimationActivator wildActivator { get; set; }
    }
}
