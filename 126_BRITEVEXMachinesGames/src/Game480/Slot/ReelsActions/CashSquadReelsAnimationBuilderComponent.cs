/*
 * Decides, reel by reel, whether the multi-engine reel animation builder produces start and stop
 * animations. Neither decision uses the engine DTO or the neighbouring reels. Each one reads a
 * single flag on the current reel: ShouldStart for start animations and ShouldStop for stop
 * animations. A reel with the flag unset gets no animation of that kind.
 */
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Components.MultiEngine;

namespace BRITEVEX.Machines.Games.Game480.Slot.ReelsActions
{
	class CashSquadReelsAnimationBuilderComponent : MultiEngineReelsAnimationBuilderComponent
	{
		public CashSquadReelsAnimationBuilderComponent(
			ReelsActionSourceComponent reelsActionSourceComponent,
			MultiEngineResponseHolderComponent multiEngineResponseHolderComponent
		)
			: base(reelsActionSourceComponent, multiEngineResponseHolderComponent)
		{
		}

		protected override bool ShouldBuildStartAnimationsForReel(EngineReelsStartAnimationDto engineReelsStartAnimationDto,
			ReelStartAnimationInfo previousReelStartAnimationInfo, ReelStartAnimationInfo currentReelStartAnimationInfo,
			ReelStartAnimationInfo nextReelStartAnimationInfo)
		{
			// The previous and next infos are unused, so one reel's decision never depends on its
			// neighbours.
			return currentReelStartAnimationInfo.Reel.ShouldStart;
		}

		protected override bool ShouldBuildStopAnimationsForReel(EngineReelsStopAnimationDto engineReelsStopAnimationDto,
			ReelStopAnimationInfo previousReelStopAnimationInfo, ReelStopAnimationInfo currentReelStopAnimationInfo,
			ReelStopAnimationInfo nextReelStopAnimationInfo)
		{
			return currentReelStopAnimationInfo.Reel.ShouldStop;
		}
	}
}
