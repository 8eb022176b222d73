// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.PreAnticipatingBehavior.NextReelHighlightReelsActionSourceComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.PreAnticipatingBehavior
{
    public partial class NextReelHighlightReelsActionSourceComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders.IIntervalActionBuilder[] PreviousReelStopFunc(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.EngineReelsStopAnimationDto engineReelsStopAnimationDto, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo previousReelStopAnimationInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo currentReelStopAnimationInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo nextReelStopAnimationInfo) => default;
    }
}
