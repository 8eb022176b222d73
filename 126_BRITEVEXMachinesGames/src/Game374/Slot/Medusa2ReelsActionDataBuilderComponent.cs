/*
 * Adjusts the Medusa reel-stop action data for a second variant. A stop sound is wanted only on
 * the reel that completes a trigger combination, and only when that reel is in the first
 * anticipation reel set and both it and the earlier reels show nothing but scatters. Blink sounds
 * come back null, and highlight and acceleration info are refused for every input.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.AccelerationActionProvider;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.CustomBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;

namespace BRITEVEX.Machines.Games.Game374.Slot
{
    internal class Medusa2ReelsActionDataBuilderComponent : MedusaReelsActionDataBuilderComponent
    {
        protected override SoundPlayerNode GetBlinkIconInfoSound(int reel, int iconIndex, ReelsActionsContext context)
        {
            return null;
        }

        /// <summary>
        /// Checks reel indexes 1 up to reel - 1, so index 0 is never inspected. With reel 3 it
        /// tests indexes 1 and 2; with reel 1 or less the loop is empty and the answer is true.
        /// </summary>
        protected override bool CheckPreviosReelsForScatter(IReadOnlyList<ReelStopAnimationInfo> reelStopAnimations, int reel)
        {
            for (int i = 1; i < reel; i++)
            {
                if (!reelStopAnimations[i].Reel.ReelIcons.All(c => c == ScatterIcon))
                {
                    return false;
                }
            }

            return true;
        }

        protected override bool NeedStopSound(IReadOnlyList<ReelStopAnimationInfo> reelStopAnimations, int reel, int[] reelIcons, ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo, ReelsActionsContext context)
        {
            // Not the last reel for current trigger combination
            if (triggerIconInfo == null || !ReelsStopAnimationDtoAnalyzer.IsReelLastForCurrentTriggerWinCombination(reelStopAnimations, triggerIconInfo))
            {
                return false;
            }

            // Only reached for the reel that completes the trigger combination. It must also be
            // listed in AnticipationReels[0], show scatters in every position and follow reels
            // that are full scatter too.
            return GetAnticipationConfig().AnticipationReels[0].Contains(reel)
                && reelIcons.All(c => c == ScatterIcon)
                && CheckPreviosReelsForScatter(reelStopAnimations, reel);
        }

        protected override bool NeedCreateHighlightInfo(IReadOnlyList<ReelStopAnimationInfo> reelStopAnimationInfos, ReelStopAnimationInfo.ReelInfo reelInfo, ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo, ReelsActionsContext context)
        {
            return false;
        }

        protected override bool NeedCreateAccelerationInfo(IReadOnlyList<ReelStopAnimationInfo> reelStopAnimationInfos, ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo, ReelStopAnimationInfo.ReelInfo reelInfo, ReelStopAnimationInfo.HighlightInfo highlightInfo, ReelsActionsContext reelsActionsContext)
        {
            return false;
        }
    }
}
