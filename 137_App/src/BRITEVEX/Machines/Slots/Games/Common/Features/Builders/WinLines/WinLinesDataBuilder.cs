// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines.WinLinesDataBuilder is used here but not held by this program.
// On initialize it takes the machine's reel engine, slot params, line model, game config and slot state from the context.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines
{
    public partial class WinLinesDataBuilder : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase
    {
        /// <summary>
        /// Does nothing in this class; a derived builder can override it to add further icon
        /// batches to the all-lines item.
        /// </summary>
        protected virtual void AddAdditionalIconsBatches(global::ReelsEngine.BaseGame.AnimationLinesDataItem animationAllLinesDataItem, global::System.Collections.Generic.IReadOnlyList<int> icons, global::System.Collections.Generic.IReadOnlyList<global::System.Collections.Generic.IReadOnlyList<int>> viewReels) { }
        public virtual void AddIconsAnimations(global::ReelsEngine.BaseGame.AnimationLinesDataItem animationLinesDataItem, global::System.Collections.Generic.IEnumerable<int> iconsIndexes, global::System.Collections.Generic.IReadOnlyList<global::System.Collections.Generic.IReadOnlyList<int>> viewReels, dynamic arg3) { }
        public virtual void AddIconsFrames(global::ReelsEngine.BaseGame.AnimationLinesDataItem animationLinesDataItem, dynamic iconsIndexes, global::System.Collections.Generic.IReadOnlyList<global::System.Collections.Generic.IReadOnlyList<int>> viewReels, dynamic arg3, bool arg4) { }
        /// <summary>
        /// Returns null in this class for any win lines and view reels;
        /// CreateAnimationFramedLinesDataItems below likewise returns null rather than a list.
        /// </summary>
        protected virtual global::ReelsEngine.BaseGame.AnimationLinesDataItem CreateAnimationAllLinesDataItem(global::System.Collections.Generic.IReadOnlyList<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, global::System.Collections.Generic.IReadOnlyList<global::System.Collections.Generic.IReadOnlyList<int>> viewReels) => default;
        protected virtual global::System.Collections.Generic.List<global::ReelsEngine.BaseGame.AnimationLinesDataItem> CreateAnimationFramedLinesDataItems(global::System.Collections.Generic.IReadOnlyList<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, global::System.Collections.Generic.IReadOnlyList<global::System.Collections.Generic.IReadOnlyList<int>> viewReels) => default;
        protected virtual global::ReelsEngine.Lines.ColoringLine CreateColoringLine(global::System.Collections.Generic.IReadOnlyList<int> icons, int currentIconPositionIndex, int currentIconDrawId, global::System.Collections.Generic.IReadOnlyList<global::System.Collections.Generic.IReadOnlyList<int>> viewReels, bool useColorOfFirstIcon) => default;
        /// <summary>
        /// Returns null in this class for any input. LineConfigBuilderContainer gives a null
        /// lineConfigInfo when no added builder's condition holds, as when the only builder
        /// requires a free spin and the spin is not one.
        /// </summary>
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines.WinLineDto CreateWinLineDto(global::ReelsEngine.BaseGame.AnimationLinesDataItem animationAllLinesDataItem, global::System.Collections.Generic.IReadOnlyList<global::ReelsEngine.BaseGame.AnimationLinesDataItem> animationLinesDataItems, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines.LineConfigInfo lineConfigInfo) => default;
        /// <summary>
        /// Returns null, the default, for any featureContext, so the view step at the end of the
        /// class also yields null unless a derived builder overrides this.
        /// </summary>
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto CustomCalculateModelDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
        public virtual dynamic GameConfig { get; set; }
        public virtual dynamic GetSoundModel() => default;
        /// <summary>
        /// This and IsIconBatch below both return false, the default, in this class; a derived
        /// builder can override either.
        /// </summary>
        protected virtual bool IsFreespinSlotState() => default;
        protected virtual bool IsIconBatch(global::System.Collections.Generic.IReadOnlyList<global::ReelsEngine.BaseGame.IconIndex> iconBatch) => default;
        /// <summary>The line-config builders; the machine adds its own in LineConfigBuilderContainerConfigure, run on initialize.</summary>
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines.LineConfigBuilder.LineConfigBuilderContainer LineConfigBuilderContainer { get; set; } = new global::BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines.LineConfigBuilder.LineConfigBuilderContainer();
        /// <summary>
        /// Empty here; an override adds builders through LineConfigBuilderContainer.AddBuilder.
        /// Because the container scans from the last entry, a builder added later wins where
        /// conditions overlap: with an always-true builder added first and an IsFreeSpin builder
        /// after it, a free spin uses the second and any other spin the first.
        /// </summary>
        protected virtual void LineConfigBuilderContainerConfigure() { }
        public virtual global::ReelsEngine.Lines.ILineModel LineModel { get; set; }
        public virtual dynamic MakeExcludedLineDataItem(global::ReelsEngine.BaseGame.ReelNetAPI.Line arg0, global::System.Collections.Generic.IReadOnlyList<global::System.Collections.Generic.IReadOnlyList<int>> viewReels) => default;
        public virtual dynamic MakeSpecialLineDataItem(global::ReelsEngine.BaseGame.ReelNetAPI.Line arg0, global::System.Collections.Generic.IReadOnlyList<global::System.Collections.Generic.IReadOnlyList<int>> viewReels) => default;
        /// <summary>The machine's (first) reel engine, slot params and line model, its game config and slot state, from the feature's initialize context.</summary>
        protected global::ReelsEngine.ReelEngine ReelEngine { get; private set; }
        protected global::BRITEVEX.Machines.Slots.Info.SlotParams SlotParams { get; private set; }
        protected global::BRITEVEX.Machines.Slots.Components.Infra.SlotStateProvider SlotStateProvider { get; private set; }

        /// <summary>
        /// Pulls the machine's objects out of the context before configuring the line-config
        /// builders, so an override of LineConfigBuilderContainerConfigure can already read
        /// ReelEngine, SlotParams, LineModel and GameConfig.
        /// </summary>
        protected override void OnInitialize(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeDataContext featureInitializeContext)
        {
            // Taken as given, so a context without a slot state provider leaves it null.
            SlotStateProvider = featureInitializeContext.SlotStateProvider;
            // Each list is checked for null and for being empty before element 0 is read, so a
            // missing list does not throw; in that case the property keeps its earlier value, null
            // on a first initialize.
            if (featureInitializeContext.ReelEngines != null && featureInitializeContext.ReelEngines.Count > 0)
                ReelEngine = featureInitializeContext.ReelEngines[0];
            if (featureInitializeContext.SlotParameters != null && featureInitializeContext.SlotParameters.Count > 0)
                SlotParams = featureInitializeContext.SlotParameters[0];
            if (featureInitializeContext.LineModels != null && featureInitializeContext.LineModels.Count > 0)
                LineModel = featureInitializeContext.LineModels[0];
            if (featureInitializeContext.GameConfigs != null && featureInitializeContext.GameConfigs.Count > 0)
                GameConfig = featureInitializeContext.GameConfigs[0];
            // Runs each time OnInitialize does; AddBuilder first removes entries of the same key,
            // so configuring twice with the same keys leaves one builder per key, the latest.
            LineConfigBuilderContainerConfigure();
        }
        /// <summary>
        /// Reuses the model DTO as the view DTO when it implements IFeatureViewDto; the as cast
        /// yields null for any other type or for null.
        /// </summary>
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto CustomCalculateViewDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto featureModelDto) => featureModelDto as global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto;
    }
}
