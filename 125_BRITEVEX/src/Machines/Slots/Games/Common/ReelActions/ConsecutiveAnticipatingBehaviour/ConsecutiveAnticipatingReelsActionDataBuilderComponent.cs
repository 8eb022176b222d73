/*
 * Anticipation rules that require trigger icons on consecutive reels. The config maps a trigger
 * icon's position to an ordered list of anticipation reels. A reel is highlighted or blinked only
 * when every reel listed before it holds a trigger icon. Animation infos are indexed by reel
 * number.
 */
using System;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.PreAnticipatingBehavior;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.ConsecutiveAnticipatingBehaviour {
    public class ConsecutiveAnticipatingReelsActionDataBuilderComponent : PreAnticipatingReelsActionDataBuilderComponent {
        /// <summary>
        /// Applies only to reels marked anticipated in config. A reel with its own trigger icon is
        /// highlighted only if it is not reel 0 and the chain before it is complete. A reel without
        /// one uses the reel list of the nearest earlier reel that has a trigger icon.
        /// </summary>
        protected override bool NeedCreateHighlightInfo(IReadOnlyList<ReelStopAnimationInfo> reelStopAnimationInfos, ReelStopAnimationInfo.ReelInfo reelInfo,
            ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo, ReelsActionsContext context) {

            bool needCreateHighlightInfo = false;
            if (reelInfo.IsAnticipatedInConfig) {
                if (triggerIconInfo != null) {
                    needCreateHighlightInfo = !IsFirstReel(reelInfo) && 
                                              CheckAnticipatedCombination(reelStopAnimationInfos, triggerIconInfo, reelInfo.ReelNumber, context.AnticipationConfig);
                }
                else {
                    needCreateHighlightInfo = CheckPossibleAnticipatedCombination(reelStopAnimationInfos, reelInfo.ReelNumber, context.AnticipationConfig);
                } 
            }

            return needCreateHighlightInfo;
        }

        /// <summary>
        /// Expects some earlier reel to hold a trigger icon. Otherwise the search returns null and
        /// the member access throws.
        /// </summary>
        protected override int GetPreviousTriggerIcon(IReadOnlyList<ReelStopAnimationInfo> reelStopAnimationInfos, ReelStopAnimationInfo.ReelInfo currentReelInfo) {
            return FindPreviousReelWithTriggerIcon(reelStopAnimationInfos, currentReelInfo.ReelNumber).TriggerIcon.IconIndex;
        }

        /// <summary>
        /// Only reels with a trigger icon blink. Reel 0 always does; later reels need an unbroken
        /// chain. The highlight and acceleration arguments are not used.
        /// </summary>
        protected override bool NeedCreateBlinkIconInfo(IReadOnlyList<ReelStopAnimationInfo> reelStopAnimationInfos, ReelStopAnimationInfo.ReelInfo reelInfo, ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo, 
            ReelStopAnimationInfo.HighlightInfo highlightInfo, ReelStopAnimationInfo.AccelerationInfo accelerationInfo, ReelsActionsContext context) {

            bool needCreateHighlightInfo = false;
            if (triggerIconInfo != null) {
                needCreateHighlightInfo = IsFirstReel(reelInfo) || CheckAnticipatedCombination(reelStopAnimationInfos, triggerIconInfo, reelInfo.ReelNumber, context.AnticipationConfig);
            }

            return needCreateHighlightInfo;
        }

        protected override SoundPlayerNode GetBlinkIconInfoSound(int reel, int iconIndex, ReelsActionsContext context) {
            return context.SoundModel.GetAnticipatorSound(reel, iconIndex);
        }

        private static bool IsFirstReel(ReelStopAnimationInfo.ReelInfo reelInfo) {
            return reelInfo.ReelNumber == 0;
        }

        /// <summary>
        /// Finds the reel's position in the trigger's list and checks that every earlier entry has
        /// a trigger icon. For example, with list [0,2,4] and reel 4, reels 0 and 2 are checked. A
        /// reel that comes first in the list, or is absent from it (IndexOf gives -1), passes.
        /// </summary>
        private static bool CheckAnticipatedCombination(IReadOnlyList<ReelStopAnimationInfo> reelStopAnimations, ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo, 
            int reel, IAnticipationConfig anticipationConfig) {
            bool result = true;
            int[] anticipationReels = anticipationConfig.AnticipationReels[triggerIconInfo.IconPositionInConfig];
            var reelNumber = Array.IndexOf(anticipationReels, reel);
            for (var i = 0; i < reelNumber; ++i) {
                if (reelStopAnimations[anticipationReels[i]].TriggerIcon == null) {
                    result = false;
                    break;
                }
            }
            return result;
        }

        private static bool CheckPossibleAnticipatedCombination(IReadOnlyList<ReelStopAnimationInfo> reelStopAnimations, int reel, IAnticipationConfig anticipationConfig) {
            bool result = false;
            var previousReelStopAnimationInfo = FindPreviousReelWithTriggerIcon(reelStopAnimations, reel);
            if (previousReelStopAnimationInfo?.TriggerIcon != null) {
                result = CheckAnticipatedCombination(reelStopAnimations, previousReelStopAnimationInfo.TriggerIcon, reel, anticipationConfig);
            }
            return result;
        }

        /// <summary>
        /// Scans downward from reel-1 and returns the nearest reel with a trigger icon. It returns
        /// null for reel 0 or when none is found.
        /// </summary>
        private static ReelStopAnimationInfo FindPreviousReelWithTriggerIcon(IReadOnlyList<ReelStopAnimationInfo> reelStopAnimations, int reel) {
            ReelStopAnimationInfo result = null;
            for (var i = reel - 1; i >= 0; --i) {
                if (reelStopAnimations[i].TriggerIcon != null) {
                    result = reelStopAnimations[i];
                    break;
                }
            }

            return result;
        }
    }
}
