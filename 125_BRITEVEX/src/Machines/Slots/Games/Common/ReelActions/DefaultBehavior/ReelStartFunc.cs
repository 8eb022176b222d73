/*
 * Delegate shape for building one reel's start animation. It receives the engine start data plus
 * the start info of the previous, current and next reel, so a step can depend on its neighbours.
 * It returns an array of interval action builders.
 */
using BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior
{
	public delegate IIntervalActionBuilder[] ReelStartFunc(EngineReelsStartAnimationDto engineReelsStartAnimationDto, ReelStartAnimationInfo previousReelStartAnimationInfo, ReelStartAnimationInfo currentReelStartAnimationInfo, ReelStartAnimationInfo nextReelStartAnimationInfo);
}
