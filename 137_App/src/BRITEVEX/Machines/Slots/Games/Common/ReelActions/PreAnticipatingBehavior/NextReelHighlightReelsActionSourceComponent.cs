// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.PreAnticipatingBehavior.NextReelHighlightReelsActionSourceComponent is used here but not held by this program.
// Machines 375 and 381 put it in the reel action source's place, so it is of that kind.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.PreAnticipatingBehavior
{
    public partial class NextReelHighlightReelsActionSourceComponent : global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior.ReelsActionSourceComponent
    {
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders.IIntervalActionBuilder[] PreviousReelStopFunc(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.EngineReelsStopAnimationDto engineReelsStopAnimationDto, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo previousReelStopAnimationInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo currentReelStopAnimationInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo nextReelStopAnimationInfo) => default;
    }
}
