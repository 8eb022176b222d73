/*
 * Delegate shape for building one reel's stop animation. It receives the engine stop data plus the
 * stop info of the previous, current and next reel. It returns an array of interval action
 * builders.
 */
using BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior
{
	public delegate IIntervalActionBuilder[] ReelStopFunc(EngineReelsStopAnimationDto engineReelsStopAnimationDto, ReelStopAnimationInfo previousReelStopAnimationInfo, ReelStopAnimationInfo currentReelStopAnimationInfo, ReelStopAnimationInfo nextReelStopAnimationInfo);
}
