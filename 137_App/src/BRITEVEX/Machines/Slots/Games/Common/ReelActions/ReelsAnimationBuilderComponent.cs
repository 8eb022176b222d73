// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions
{
    public partial class ReelsAnimationBuilderComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public ReelsAnimationBuilderComponent() { }
        public virtual dynamic BuildEngineReelsStopAnimation(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.EngineReelsStopAnimationDto engineReelsStopAnimationDto) => default;
        public virtual dynamic BuildEngineStartAnimation(dynamic arg0) => default;
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildReelsStartAnimation(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelsStartAnimationDto reelsStartAnimationDto) => default;
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildReelsStopAnimation(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelsStopAnimationDto reelsStopAnimationDto) => default;
        public ReelsAnimationBuilderComponent(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior.ReelsActionSourceComponent reelsActionSourceComponent) { }
        protected virtual bool ShouldBuildStartAnimationsForReel(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.EngineReelsStartAnimationDto engineReelsStartAnimationDto, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelStartAnimationInfo previousReelStartAnimationInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelStartAnimationInfo currentReelStartAnimationInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel.ReelStartAnimationInfo nextReelStartAnimationInfo) => default;
        protected virtual bool ShouldBuildStopAnimationsForReel(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.EngineReelsStopAnimationDto engineReelsStopAnimationDto, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo previousReelStopAnimationInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo currentReelStopAnimationInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo nextReelStopAnimationInfo) => default;
    }
}
