// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.AnticipatingReelsActionDataBuilderComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto
{
    public partial class AnticipatingReelsActionDataBuilderComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public static global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.AccelerationInfo GetStopReelAccelerationInfo(global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data.AnticipationModelDto arg0, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.ReelInfo reelInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.ReelsActionsContext context) => default;
    }
}
