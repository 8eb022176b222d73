// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ReelsActions.CashSlotIconMultiReelActionDataBuilderPassiveLogicComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ReelsActions
{
    public partial class CashSlotIconMultiReelActionDataBuilderPassiveLogicComponent : global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.IconMultiReelActionDataBuilderPassiveLogicComponent
    {
        /// <summary>
        /// Auto-property with a public setter that neither constructor assigns, so it reads null
        /// until a caller sets it. The CashReelsModeIdSelector class in this document implements
        /// this interface. It looks up its independent map when the response's next spin is a
        /// respin and its default map otherwise, keyed "freespins" or "regular".
        /// </summary>
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelsModeSelector.ICashReelsModeIdSelector CashReelsModeIdSelector { get; set; }
        /// <summary>
        /// Leaves both get-only components below null, because only the five-argument constructor
        /// can assign them.
        /// </summary>
        public CashSlotIconMultiReelActionDataBuilderPassiveLogicComponent() { }
        /// <summary>
        /// Returns the default of dynamic, which is null, for every input, freeSpinModeId included;
        /// an override has to supply the real start infos.
        /// </summary>
        public virtual dynamic BuildEngineReelStartAnimationInfos(dynamic arg0, dynamic reelsActionsContext, int freeSpinModeId) => default;
        /// <summary>
        /// Same as the start variant: null for any response data and context.
        /// </summary>
        public virtual dynamic BuildEngineReelStopAnimationInfos(dynamic arg0, dynamic reelsActionsContext) => default;
        /// <summary>
        /// Returns the default of ReelsStartAnimationDto for any pair of current and previous
        /// responses.
        /// </summary>
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelsStartAnimationDto CalculateReelsStartAnimationDto(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        /// <summary>
        /// Returns the default of ReelsStopAnimationDto for any pair of current and previous
        /// responses.
        /// </summary>
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelsStopAnimationDto CalculateReelsStopAnimationDto(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        /// <summary>
        /// Assigns the reel config and reel engine components to the get-only properties. A
        /// get-only property can only be set in a constructor, so this is the only place they get
        /// values. The other three arguments are not assigned to any member here.
        /// </summary>
        public CashSlotIconMultiReelActionDataBuilderPassiveLogicComponent(global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent multiEngineResponseHolderComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelEngineComponent multiEngineReelEngineComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent multiEngineReelConfigComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineAnticipatorActivatorComponentBase multiEngineAnticipatorActivatorComponentBase, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconModelComponent multiEngineIconModelComponent) { MultiEngineReelConfigComponent = multiEngineReelConfigComponent; MultiEngineReelEngineComponent = multiEngineReelEngineComponent; }
        /// <summary>The engines whose reels the actions start and stop.</summary>
        protected global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelEngineComponent MultiEngineReelEngineComponent { get; }
        /// <summary>
        /// Get-only and set only by the five-argument constructor.
        /// </summary>
        protected global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent MultiEngineReelConfigComponent { get; }
        /// <summary>
        /// Returns the default of EngineReelsStartAnimationDto whatever the engine index i.
        /// </summary>
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.EngineReelsStartAnimationDto CreateReelsStartAnimationDto(dynamic arg0, dynamic reelsActionsContext, int i) => default;
        /// <summary>
        /// Returns the default of EngineReelsStopAnimationDto whatever the engine index i.
        /// </summary>
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.EngineReelsStopAnimationDto CreateReelsStopAnimationDto(dynamic arg0, dynamic reelsActionsContext, int i) => default;
        /// <summary>
        /// Returns the default of ReelsActionsContext for any engine index, interruption flag and
        /// responses.
        /// </summary>
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.ReelsActionsContext CreateStartReelsActionsContextForEngineIndex(int engineIndex, bool isFreeSpinsInterupted, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        /// <summary>
        /// Returns null (the default of dynamic) for any engine index and responses.
        /// </summary>
        public virtual dynamic CreateStopReelsActionsContextForEngineIndex(int i, dynamic freeSpinWasNotInterrupted, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        /// <summary>
        /// Plain int auto-property: reads 0 until set.
        /// </summary>
        public virtual int EngineIndex { get; set; }
        /// <summary>
        /// Returns null (the default of dynamic) for every pair of responses.
        /// </summary>
        public virtual dynamic FreeSpinWasNotInterrupted(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        /// <summary>
        /// List&lt;int&gt; is a reference type, so this returns null; a caller that iterates the
        /// result without a check would throw.
        /// </summary>
        protected virtual global::System.Collections.Generic.List<int> GetReelsIndexes(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response) => default;
        /// <summary>
        /// Returns null, whatever the state, interruption flag and sound models.
        /// </summary>
        public virtual dynamic GetRegularSoundModel(dynamic slotState, bool isFreeSpinsInterupted, global::ReelsEngine.IReelSoundModel freeSpinSoundModel, dynamic regularSpinSoundModel) => default;
        /// <summary>
        /// Returns null for any slot state and game config.
        /// </summary>
        public virtual dynamic GetRegularSpinConfig(dynamic slotState, bool isFreeSpinsInterupted, dynamic gameConfig) => default;
        /// <summary>
        /// Returns null for any pair of responses.
        /// </summary>
        public virtual dynamic GetStartReelsIndexes(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        /// <summary>
        /// Empty body: the container passed in is not kept. The sibling
        /// CashSlotMultiReelActionDataBuilderPassiveLogicComponent stores it in
        /// RangeFormatContainer instead.
        /// </summary>
        public virtual void SetRangeFormatContainer(global::BRITEVEX.TextValueFormatter.Implementation.Container.ShortRangeFormatContainer arg0) { }
        /// <summary>
        /// Dynamic auto-property: null until assigned, and its members are bound only at run time.
        /// </summary>
        public virtual dynamic _multiEngineAnticipatorActivatorComponentBase { get; set; }
    }
}
