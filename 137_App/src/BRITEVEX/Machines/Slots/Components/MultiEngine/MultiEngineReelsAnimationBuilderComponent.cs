// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelsAnimationBuilderComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineReelsAnimationBuilderComponent : global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent
    {
        /// <summary>
        /// Null until SetStopOrderGameFieldsConfiguration is called. Only that method can set it,
        /// because the setter is private.
        /// </summary>
        protected global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.SeriesStopOrderGameFieldsDto[] StopOrderGameFields { get; private set; }
        /// <summary>
        /// Keeps the caller's array reference, not a copy, and replaces any earlier configuration.
        /// Passing null clears it. Later changes the caller makes to the array's elements show
        /// through this property.
        /// </summary>
        public void SetStopOrderGameFieldsConfiguration(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.SeriesStopOrderGameFieldsDto[] stopOrderGameFields) => StopOrderGameFields = stopOrderGameFields;
        public MultiEngineReelsAnimationBuilderComponent() { }
        public MultiEngineReelsAnimationBuilderComponent(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior.ReelsActionSourceComponent reelsActionSourceComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent multiEngineResponseHolderComponent) { }
        protected virtual bool ShouldBuildStartAnimationsForReel(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.EngineReelsStartAnimationDto engineReelsStartAnimationDto, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelStartAnimationInfo previousReelStartAnimationInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelStartAnimationInfo currentReelStartAnimationInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelStartAnimationInfo nextReelStartAnimationInfo) => default;
        protected virtual bool ShouldBuildStopAnimationsForReel(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.EngineReelsStopAnimationDto engineReelsStopAnimationDto, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo previousReelStopAnimationInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo currentReelStopAnimationInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo nextReelStopAnimationInfo) => default;
    }
}
