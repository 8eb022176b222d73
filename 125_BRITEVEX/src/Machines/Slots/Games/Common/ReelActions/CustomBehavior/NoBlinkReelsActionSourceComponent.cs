/*
 * Reel action source that differs from its base only in the blink step. That step is built by
 * GetBlinkIconSoundActionCommand with playAcceleration and isWithEnd set to true. The base's
 * acceleration-sound hooks are kept.
 */
using BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsActionCommands;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.CustomBehavior {
    public class NoBlinkReelsActionSourceComponent : ReelsActionSourceComponent {
        protected override IIntervalActionBuilder[] BlinkIconsFunc(
            EngineReelsStopAnimationDto engineReelsStopAnimationDto, ReelStopAnimationInfo previousReelStopAnimationInfo,
            ReelStopAnimationInfo currentReelStopAnimationInfo, ReelStopAnimationInfo nextReelStopAnimationInfo) {
            return new GetBlinkIconSoundActionCommand(currentReelStopAnimationInfo, playAcceleration: true, isWithEnd: true)
                .GetCommandResult<IIntervalActionBuilder[]>();
        }
    }
}
