/*
 * Reel action source that builds its blink step from GetBlinkIconSoundActionCommand with
 * playAcceleration and isWithEnd both true. Both acceleration-sound checks return false, so this
 * source never starts or stops the acceleration sound through those hooks.
 */
using BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsActionCommands;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.CustomBehavior {
    public class NoAccelerationSoundReelsActionSourceComponent : ReelsActionSourceComponent {
        protected override IIntervalActionBuilder[] BlinkIconsFunc(
            EngineReelsStopAnimationDto engineReelsStopAnimationDto, ReelStopAnimationInfo previousReelStopAnimationInfo,
            ReelStopAnimationInfo currentReelStopAnimationInfo, ReelStopAnimationInfo nextReelStopAnimationInfo) {
            return new GetBlinkIconSoundActionCommand(currentReelStopAnimationInfo, playAcceleration: true, isWithEnd: true)
                .GetCommandResult<IIntervalActionBuilder[]>();
        }

        /// <summary>
        /// Returning false skips the acceleration-sound start for every reel.
        /// </summary>
        protected override bool IsNeedToPlayAccelerationSound(EngineReelsStopAnimationDto engineReelsStopAnimationDto,
            ReelStopAnimationInfo currentReelStopAnimationInfo) {
            return false;
        }

        /// <summary>
        /// Returning false also skips the matching stop for every reel.
        /// </summary>
        protected override bool IsNeedToStopAccelerationSound(ReelStopAnimationInfo currentReelStopAnimationInfo,
            ReelStopAnimationInfo nextReelStopAnimationInfo) {
            return false;
        }
    }
}
