/*
 * Changes two steps of the pre-anticipating reel-stop sequence for consecutive anticipation. The
 * highlight step emits nothing. The stop-anticipation step emits a highlight-stop builder only for
 * a reel that received highlight info.
 */
using System;
using BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.PreAnticipatingBehavior;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.ConsecutiveAnticipatingBehaviour {
    public class ConsecutiveAnticipatingReelsActionSourceComponent : PreAnticipatingReelsActionSourceComponent {
        /// <summary>
        /// The builder gets the engine's anticipator activator and this reel's number. Reels
        /// without highlight info get an empty array, so no stop action runs for them.
        /// </summary>
        protected override IIntervalActionBuilder[] StopCurrentReelAnticipationFunc(EngineReelsStopAnimationDto engineReelsStopAnimationDto,
                                                                                    ReelStopAnimationInfo previousReelStopAnimationInfo,
                                                                                    ReelStopAnimationInfo currentReelStopAnimationInfo,
                                                                                    ReelStopAnimationInfo nextReelStopAnimationInfo) {
            if (currentReelStopAnimationInfo.Highlight != null) {
                return new IIntervalActionBuilder[] {
                    new StopReelHighlightIntervalActionBuilder(engineReelsStopAnimationDto.AnticipatorActivator, currentReelStopAnimationInfo.Reel.ReelNumber, -1),
                };
            }

            return Core.Utils.Array<IIntervalActionBuilder>.Empty;
        }

        /// <summary>
        /// Returns no builders, so this step adds nothing to a reel's stop sequence.
        /// </summary>
        protected override IIntervalActionBuilder[] HighlightFunc(EngineReelsStopAnimationDto engineReelsStopAnimationDto, ReelStopAnimationInfo previousReelStopAnimationInfo,
            ReelStopAnimationInfo currentReelStopAnimationInfo, ReelStopAnimationInfo nextReelStopAnimationInfo) {
            return Core.Utils.Array<IIntervalActionBuilder>.Empty;
        }
    }
}
