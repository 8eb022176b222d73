// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelsStopAnimationDtoAnalyzer is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel
{
    public partial class ReelsStopAnimationDtoAnalyzer
    {
        /// <summary>
        /// Takes the reels' stop infos, a reel number to sync with, whether the reel is to stop,
        /// and the spin's stop delay. As written it returns 0 for any input.
        /// </summary>
        public static int GetDelayByReelNumber(global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo> animationInfos, int syncReelNumber, bool shouldStopReel, int spinStopDelay) => default;
        /// <summary>
        /// Takes the stop infos, the anticipation config and a reel. The last two are dynamic, so
        /// they are bound only at run time. As written it returns null.
        /// </summary>
        public static dynamic GetFailedWinCombinationTriggerIndexes(global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo> reelStopAnimations, dynamic anticipationConfig, dynamic reel) => default;
        /// <summary>
        /// Returns null for any list of stop infos.
        /// </summary>
        public static dynamic GetHighlightedReels(global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo> reelStopAnimations) => default;
        /// <summary>
        /// Returns false for any list and reel number, so no previous reel is reported as
        /// accelerated.
        /// </summary>
        public static bool IsAnyPreviousReelAccelerated(global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo> animationInfos, int reel) => default;
        /// <summary>
        /// Also returns false for any input. reel and anticipationConfig are dynamic, so any object
        /// binds to them.
        /// </summary>
        public static bool IsReelFirstTriggered(global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo> reelStopAnimations, dynamic reel, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.TriggerIconInfo triggerIcon, dynamic anticipationConfig) => default;
        /// <summary>
        /// Returns false for any list and trigger icon.
        /// </summary>
        public static bool IsReelLastForCurrentTriggerWinCombination(global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo> reelStopAnimations, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo) => default;
    }
}
