/*
 * Builds the action builders that run before each reel stops. The current reel first waits for the
 * nearest earlier reel that has a trigger icon or acceleration and should stop. If the current
 * reel accelerates, it also waits for the immediately previous stopping reel and may start a
 * highlight. It then accelerates, flags itself as accelerating, and plays the acceleration sound
 * only when no earlier reel is accelerated. Finally it delays for the acceleration duration.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.PreAnticipatingBehavior;

namespace BRITEVEX.Machines.Slots.Games.Game375.Slot.ReelsActions
{
	public class SinfulWinsReelsActionSourceComponent : NextReelHighlightReelsActionSourceComponent
	{
		protected override IIntervalActionBuilder[] PreviousReelStopFunc(EngineReelsStopAnimationDto engineReelsStopAnimationDto, ReelStopAnimationInfo previousReelStopAnimationInfo, ReelStopAnimationInfo currentReelStopAnimationInfo, ReelStopAnimationInfo nextReelStopAnimationInfo)
		{
			var result = new List<IIntervalActionBuilder>();

			var lastAcceleratedReelInfo = GetPreviousAcceleratedReelInfo(engineReelsStopAnimationDto, currentReelStopAnimationInfo.Reel.ReelNumber);
			if (lastAcceleratedReelInfo != null)
			{
				result.Add(new WaitReelStoppedIntervalActionBuilder(engineReelsStopAnimationDto.ReelEngine, lastAcceleratedReelInfo.Reel.ReelNumber));
			}

			if (currentReelStopAnimationInfo.Acceleration != null)
			{
				if (previousReelStopAnimationInfo != null && previousReelStopAnimationInfo.Reel.ShouldStop)
				{
					result.Add(new WaitReelStoppedIntervalActionBuilder(engineReelsStopAnimationDto.ReelEngine, previousReelStopAnimationInfo.Reel.ReelNumber));
				}

				// No highlight starts when the analyzer reports this reel as first triggered for
				// its trigger icon.
				if (currentReelStopAnimationInfo.Highlight != null
					&& !ReelsStopAnimationDtoAnalyzer.IsReelFirstTriggered(engineReelsStopAnimationDto.ReelStopAnimations, currentReelStopAnimationInfo.Reel, currentReelStopAnimationInfo.TriggerIcon, engineReelsStopAnimationDto.AnticipationConfig))
				{
					result.Add(new StartReelHighlightIntervalActionBuilder(
						engineReelsStopAnimationDto.AnticipatorActivator,
						GameEnvironment.SlotEventDispatcher,
						currentReelStopAnimationInfo.Reel.ReelNumber,
						currentReelStopAnimationInfo.Highlight.IconPositionInReelIcons,
						currentReelStopAnimationInfo.Highlight.IconIndex));
				}

				result.Add(new ReelAccelerationIntervalActionBuilder(
					engineReelsStopAnimationDto.ReelEngine,
					currentReelStopAnimationInfo.Reel.ReelNumber,
					currentReelStopAnimationInfo.Acceleration.ReelSpeed,
					currentReelStopAnimationInfo.Acceleration.AccelerateTime));
				// IsAcceleratedNow is set as a step in the sequence, so the flag turns true when
				// the action plays, not when the builders are created.
				result.Add(new FuncIntervalActionBuilder(() => currentReelStopAnimationInfo.Acceleration.IsAcceleratedNow = true));
				if (!ReelsStopAnimationDtoAnalyzer.IsAnyPreviousReelAccelerated(engineReelsStopAnimationDto.ReelStopAnimations, currentReelStopAnimationInfo.Reel.ReelNumber))
				{
					result.Add(new PlaySoundIntervalActionBuilder(currentReelStopAnimationInfo.Acceleration.AccelerationSound, false, false));
				}
				result.Add(new DelayIntervalActionBuilder(currentReelStopAnimationInfo.Acceleration.AccelerationDuration));
			}

			return result.ToArray();
		}

		/// <summary>
		/// Scans from currentReelNumber - 1 down to 0, skipping reels that have neither a trigger
		/// icon nor acceleration, and returns the first remaining reel that should stop. A
		/// candidate that should not stop is passed over and the scan goes on. Example: with
		/// current reel 3, reel 2 plain, and reel 1 holding a trigger icon with ShouldStop, the
		/// result is reel 1. For reel 0 the loop never runs and the result is null.
		/// </summary>
		private ReelStopAnimationInfo GetPreviousAcceleratedReelInfo(EngineReelsStopAnimationDto engineReelsStopAnimationDto, int currentReelNumber)
		{
			ReelStopAnimationInfo result = null;
			for (int reelNumber = currentReelNumber - 1; reelNumber >= 0; reelNumber--)
			{
				if (engineReelsStopAnimationDto.ReelStopAnimations[reelNumber].TriggerIcon == null &&
					engineReelsStopAnimationDto.ReelStopAnimations[reelNumber].Acceleration == null)
				{
					continue;
				}
				if (engineReelsStopAnimationDto.ReelStopAnimations[reelNumber].Reel.ShouldStop)
				{
					result = engineReelsStopAnimationDto.ReelStopAnimations[reelNumber];
					break;
				}
			}

			return result;
		}
	}
}
