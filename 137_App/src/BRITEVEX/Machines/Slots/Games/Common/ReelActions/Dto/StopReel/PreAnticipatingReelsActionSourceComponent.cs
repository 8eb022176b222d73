// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.PreAnticipatingReelsActionSourceComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    public partial class PreAnticipatingReelsActionSourceComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        /// <summary>
        /// Hook a subclass can override to give the highlight steps for one reel, from the engine's
        /// stop data and the stop info of the reel before, the reel itself and the reel after. As
        /// written it returns null, the default for an array, for any input.
        /// </summary>
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders.IIntervalActionBuilder[] HighlightFunc(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.EngineReelsStopAnimationDto engineReelsStopAnimationDto, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo previousReelStopAnimationInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo currentReelStopAnimationInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo nextReelStopAnimationInfo) => default;
        /// <summary>
        /// Takes the same inputs as HighlightFunc and is meant for the steps that end the current
        /// reel's anticipation. It too returns null for any input unless a subclass overrides it,
        /// so a caller gets no builders from it.
        /// </summary>
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders.IIntervalActionBuilder[] StopCurrentReelAnticipationFunc(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.EngineReelsStopAnimationDto engineReelsStopAnimationDto, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo previousReelStopAnimationInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo currentReelStopAnimationInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo nextReelStopAnimationInfo) => default;
    }
}
