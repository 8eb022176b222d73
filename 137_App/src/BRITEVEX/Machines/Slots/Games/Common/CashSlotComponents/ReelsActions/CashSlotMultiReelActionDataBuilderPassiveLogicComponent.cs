// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ReelsActions.CashSlotMultiReelActionDataBuilderPassiveLogicComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ReelsActions
{
    public partial class CashSlotMultiReelActionDataBuilderPassiveLogicComponent : global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.MultiReelActionDataBuilderPassiveLogicComponent
    {
        /// <summary>
        /// Public auto-property that neither constructor sets, so it stays null until assigned.
        /// </summary>
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelsModeSelector.ICashReelsModeIdSelector CashReelsModeIdSelector { get; set; }
        /// <summary>
        /// Null until assigned through the public setter.
        /// </summary>
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.CashSlotMultiReelActionDataBuilderContext Context { get; set; }
        /// <summary>
        /// ExpandingWildStoppedIconReplacer in this document implements this interface. It writes
        /// each expanded wild's from-icon back into ViewReels and returns false when it changes
        /// nothing.
        /// </summary>
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.IIconReplacer IconReplacer { get; set; }
        /// <summary>
        /// Private setter: SetRangeFormatContainer below is its only writer.
        /// </summary>
        public virtual global::BRITEVEX.TextValueFormatter.Implementation.Container.ShortRangeFormatContainer RangeFormatContainer { get; private set; }
        /// <summary>
        /// Stores the container as given; a null argument leaves the property null.
        /// </summary>
        public virtual void SetRangeFormatContainer(global::BRITEVEX.TextValueFormatter.Implementation.Container.ShortRangeFormatContainer rangeFormatContainer) => RangeFormatContainer = rangeFormatContainer;
        /// <summary>
        /// Sets no property, so every reference property starts null.
        /// </summary>
        public CashSlotMultiReelActionDataBuilderPassiveLogicComponent() { }
        /// <summary>
        /// Like the parameterless constructor, this assigns none of the five components to a
        /// member.
        /// </summary>
        public CashSlotMultiReelActionDataBuilderPassiveLogicComponent(global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent multiEngineResponseHolderComponent, global::BRITEVEX.Machines.Slots.Components.DefaultReelsEngine.DefaultMultiEngineReelEngineComponent multiEngineReelEngineComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent multiEngineReelConfigComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineAnticipatorActivatorComponentBase multiEngineAnticipatorActivatorComponentBase, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconModelComponent multiEngineIconModelComponent) { }
        /// <summary>
        /// Returns the default of AccelerationInfo for any set of infos and any context.
        /// </summary>
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.AccelerationInfo CreateStopReelAccelerationInfo(global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo> reelStopAnimationInfos, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.ReelInfo reelInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.HighlightInfo highlightInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.ReelsActionsContext context) => default;
        /// <summary>
        /// Dynamic auto-property, null until set.
        /// </summary>
        public virtual dynamic FeaturesEventDto { get; set; }
        /// <summary>
        /// Returns the default of FastCashFeatureModelDto whatever icons are passed.
        /// </summary>
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FastCash.FastCashFeatureModelDto GetFastCashFeatureDto(int[] reelIcons) => default;
        /// <summary>
        /// Returns false, the default of bool, for every reel index.
        /// </summary>
        protected virtual bool ShouldStartReel(int reel) => default;
        /// <summary>
        /// Returns false for every reel index, like ShouldStartReel.
        /// </summary>
        protected virtual bool ShouldStopReel(int reel) => default;
    }
}
