// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.PreAnticipatingReelsActionDataBuilderComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto
{
    public partial class PreAnticipatingReelsActionDataBuilderComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        /// <summary>
        /// Returns the default value of SoundPlayerNode for any reel, icon index and context, so no
        /// sound object is produced by this class itself.
        /// </summary>
        protected virtual global::Monosyne.Scene.V3.SoundPlayerNode GetBlinkIconInfoSound(int reel, int iconIndex, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.ReelsActionsContext context) => default;
        /// <summary>
        /// Answers 0 for any list of stop infos and current reel info; a caller using the result
        /// gets 0 whether or not the list is empty.
        /// </summary>
        protected virtual int GetPreviousTriggerIcon(global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo> reelStopAnimationInfos, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.ReelInfo currentReelInfo) => default;
        /// <summary>
        /// Always answers false. It takes the stop infos built so far together with the reel's own,
        /// trigger, highlight and acceleration infos, but none of them affect the result here.
        /// </summary>
        protected virtual bool NeedCreateBlinkIconInfo(global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo> reelStopAnimationInfos, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.ReelInfo reelInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.HighlightInfo highlightInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.AccelerationInfo accelerationInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.ReelsActionsContext context) => default;
        /// <summary>
        /// Always answers false for any reel, trigger info and context, the same answer the method
        /// of this name gives in ReelsActionDataBuilderComponent.
        /// </summary>
        protected virtual bool NeedCreateHighlightInfo(global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo> reelStopAnimationInfos, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.ReelInfo reelInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.ReelsActionsContext context) => default;
    }
}
