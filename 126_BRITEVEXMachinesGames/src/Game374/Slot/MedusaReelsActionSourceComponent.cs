/*
 * Builds the highlight actions for each stopping reel in the Medusa game. A reel that carries
 * highlight info stops its own highlight and starts one on the next reel, within limits on the
 * reel number. An anticipated reel without highlight info instead stops the highlights on all
 * highlighted reels, once for each trigger whose win combination failed. The result is an empty
 * array when neither case adds anything.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.CustomBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;
using ReelsEngine.BaseGame;

namespace BRITEVEX.Machines.Games.Game374.Slot
{
    public class MedusaReelsActionSourceComponent : NoBlinkReelsActionSourceComponent
    {
        protected override IIntervalActionBuilder[] HighlightFunc(EngineReelsStopAnimationDto engineReelsStopAnimationDto, ReelStopAnimationInfo previousReelStopAnimationInfo, ReelStopAnimationInfo currentReelStopAnimationInfo, ReelStopAnimationInfo nextReelStopAnimationInfo)
        {
            var result = new List<IIntervalActionBuilder>();

            if (currentReelStopAnimationInfo.Highlight != null)
            {
                // With the limits > 1 and < 3, reel 1 only starts a highlight on reel 2, reel 2
                // stops its own and starts reel 3, and reel 3 or higher only stops its own.
                if (currentReelStopAnimationInfo.Reel.ReelNumber > 1)
                {
                    result.Add(new StopReelHighlightIntervalActionBuilder(engineReelsStopAnimationDto.AnticipatorActivator, currentReelStopAnimationInfo.Reel.ReelNumber, -1));
                }

                if (currentReelStopAnimationInfo.Reel.ReelNumber < 3)
                {
                    result.Add(new StartReelHighlightIntervalActionBuilder(engineReelsStopAnimationDto.AnticipatorActivator, GameEnvironment.SlotEventDispatcher, currentReelStopAnimationInfo.Reel.ReelNumber + 1, currentReelStopAnimationInfo.Highlight.IconPositionInReelIcons, currentReelStopAnimationInfo.Highlight.IconIndex));
                }
            }
            else if (currentReelStopAnimationInfo.Reel.IsAnticipatedInConfig)
            {
                // Each returned index stands for one failed trigger and gets its own stop action
                // below.
                var failedReels = ReelsStopAnimationDtoAnalyzer.GetFailedWinCombinationTriggerIndexes(engineReelsStopAnimationDto.ReelStopAnimations, engineReelsStopAnimationDto.AnticipationConfig, currentReelStopAnimationInfo.Reel);

                if (failedReels.Count > 0)
                {
                    var reels = ReelsStopAnimationDtoAnalyzer.GetHighlightedReels(engineReelsStopAnimationDto.ReelStopAnimations);

                    if (reels.Length > 0)
                    {
                        for (int i = 0; i < reels.Length; i++)
                        {
                            // Raises each value by one inside the returned array itself, so {1, 2}
                            // becomes {2, 3}, and that same array is then shared by every stop
                            // action.
                            reels[i] = reels[i] + 1;
                        }

                        for (var i = 0; i < failedReels.Count; i++)
                        {
                            result.Add(new StopReelHighlightIntervalActionBuilder(engineReelsStopAnimationDto.AnticipatorActivator, reels, failedReels[i]));
                        }
                    }
                }
            }

            return result.ToArray();
        }
    }
}
