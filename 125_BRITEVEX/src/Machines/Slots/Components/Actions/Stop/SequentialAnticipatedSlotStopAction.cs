/*
 * Stops all reels, with anticipation moving from reel to reel while every reel so far holds an
 * anticipation icon. Build first fills two freshly allocated per-reel arrays in a fixed order of
 * passes. It then runs in series: subscribe stop sounds, run each reel's stop sequence followed by
 * its disable action, wait for the slot to stop, then end the acceleration and start-spin sounds.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Config;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.Games.Common;

namespace BRITEVEX.Machines.Slots.Components.Actions.Stop
{
	internal class SequentialAnticipatedSlotStopAction : BaseAction
	{
		public const int DefaultMinIconsCountForStartAnticipator = 1;

		/// <summary>
		/// Per reel, whether its visible icons include any anticipation icon; read by
		/// CollectParams.
		/// </summary>
		protected bool[] ReelsHasAnticipatedIcon;
		protected SequentialAnticipatedReelStopParams[] ReelStopParamsList;

		protected ReelEngine Engine;
		protected List<List<int>> ViewReels;
		protected ISpinConfig SpinConfig;
		protected IAnticipationConfig AnticipationConfig;
		protected IReelSoundModel Sounds;
		protected IReelAnimationActivator AnticipatorActivators;

		internal SequentialAnticipatedSlotStopAction(ReelEngine engine, List<List<int>> viewReels, ISpinConfig spinConfig, IAnticipationConfig anticipationConfig, IReelSoundModel sounds, IReelAnimationActivator anticipatorActivators)
		{
			Engine = engine;
			ViewReels = viewReels;
			SpinConfig = spinConfig;
			AnticipationConfig = anticipationConfig;
			Sounds = sounds;
			AnticipatorActivators = anticipatorActivators;
		}

		protected override AbstractIntervalAction Build()
		{
			ReelsHasAnticipatedIcon = new bool[Engine.ReelConfig.ReelCount];
			ReelStopParamsList = new SequentialAnticipatedReelStopParams[Engine.ReelConfig.ReelCount];

			// The order matters: CollectParams reads ReelsHasAnticipatedIcon, and the two later
			// passes read and rewrite ReelStopParamsList entries.
			CollectAnticipatedReels();

			PrepareReelsData();

			MakeSequentialAnticipatedReels();

			CalculateSpinStopDelays();

			return new SeriesAction(new List<AbstractIntervalAction>()
			{
				new ReelStopSoundAction(Engine, Sounds.GetStopReelSounds()),
				GetReelsStopAction(),
				new WaitForSlotStop(Engine),
				GetProcessSoundsAction(),
			});
		}

		protected virtual AbstractIntervalAction GetReelsStopAction()
		{
			var actions = new List<AbstractIntervalAction>();

			// Because the steps run in series, each reel's delay starts only after the previous
			// reel's steps finish.
			for (int reel = 0; reel < Engine.ReelConfig.ReelCount; reel++)
			{
				var stopParam = ReelStopParamsList[reel];
				actions.Add(CreateReelStopAction(reel, stopParam));
				actions.Add(stopParam.DisableAnticipatorAction);
			}

			return new SeriesAction(actions);
		}

		protected virtual AbstractIntervalAction CreateReelStopAction(int reel, SequentialAnticipatedReelStopParams parameters)
		{
			// NeedAccelerateNextReel becomes needStartAnticipatorOnNextReel, and
			// AddAccelerationFromNextReel becomes accelerateReel.
			return new SequentialAnticipatedSingleReelStopAction(
				Engine,
				reel,
				ViewReels[reel],
				parameters.Delay,
				parameters.ShowAnticipator,
				SpinConfig,
				AnticipationConfig,
				parameters.AddAccelerationFromNextReel,
				Sounds,
				AnticipatorActivators,
				parameters.NeedAccelerateNextReel,
				parameters.CurrentReelHasAnticipatedIcon,
				parameters.NextReelHasAnticipatedIcon,
				parameters.PrevReelWasAnticipated
				);
		}

		protected virtual AbstractIntervalAction GetProcessSoundsAction()
		{
			return new SeriesAction(new AbstractIntervalAction[]
			{
				new StopSoundAction(Sounds.GetReelAccelerationSound()),
				new FadeStopSoundAction(Sounds.GetStartSpinSound())
			});
		}

		protected virtual SequentialAnticipatedReelStopParams CollectParams(int reel)
		{
			var defaultDisable = new EmptyIntervalAction(0);

			// With anticipation off, every flag stays false and the reel gets the normal stop
			// delay.
			if (!SpinConfig.UseAnticipation)
			{
				return new SequentialAnticipatedReelStopParams(SpinConfig.SpinStopDelay, defaultDisable);
			}

			var shouldAnticipate = DoesReelNeedToBeAnticipated(reel);
			var delay = GetStopDelay(reel, shouldAnticipate);
			var accelerate = shouldAnticipate;
			var showAnticipator = shouldAnticipate;
			
			var result = new SequentialAnticipatedReelStopParams(delay, accelerate, showAnticipator, defaultDisable);
			result.NeedAccelerateNextReel = shouldAnticipate;
			result.CurrentReelHasAnticipatedIcon = ReelsHasAnticipatedIcon[reel];

			if (result.NeedAccelerateNextReel)
			{
				// The last reel has no next reel, so its NextReelHasAnticipatedIcon stays false.
				var nextReel = (reel < Engine.ReelConfig.ReelCount - 1) ? reel + 1 : -1;
				if (nextReel > 0)
				{
					result.NextReelHasAnticipatedIcon = ReelsHasAnticipatedIcon[nextReel];
				}
			}

			return result;
		}

		protected virtual int GetStopDelay(int reel, bool needAnticipation)
		{
			var delay = SpinConfig.SpinStopDelay;
			if (needAnticipation)
			{
				// An anticipated reel waits ContinueDurationAnticipating, except reel 0, which
				// keeps SpinStopDelay; reels above 0 are later overwritten by
				// CalculateSpinStopDelays.
				delay = AnticipationConfig.ContinueDurationAnticipating;
				if (reel == 0)
				{
					delay = SpinConfig.SpinStopDelay;
				}
			}

			return delay;
		}

		protected virtual bool DoesReelNeedToBeAnticipated(int reel)
		{
			// True only if every reel from 0 up to this one holds an anticipation icon and their
			// count reaches the minimum. Flags T,T,F,T give true for reels 0 and 1 and false for
			// reels 2 and 3, so one gap ends anticipation for all later reels.
			var matchAnticipatorCount = 0;
			var allMatchedCount = 0;
			for (int j = 0; j <= reel && j < ReelsHasAnticipatedIcon.Length; j++)
			{
				allMatchedCount++;
				if (ReelsHasAnticipatedIcon[j])
				{
					matchAnticipatorCount++;
				}
			}

			return
				matchAnticipatorCount == allMatchedCount
				&& !(matchAnticipatorCount < MinIconsCountForStartAnticipator());
		}

		/// <summary>
		/// The default minimum of 1 is met by any reel that passes the all-match test.
		/// </summary>
		protected virtual int MinIconsCountForStartAnticipator()
		{
			return DefaultMinIconsCountForStartAnticipator;
		}

		protected virtual void CollectAnticipatedReels()
		{
			for (int i = 0; i < Engine.ReelConfig.ReelCount; i++)
			{
				ReelsHasAnticipatedIcon[i] = ReelContainsAnticipatorIcon(i);
			}
		}

		protected virtual bool ReelContainsAnticipatorIcon(int reelIndex)
		{
			var anticipationIcons = GetAnticipationIcons();
			var result = ReelsProbe.HasIntersection(ViewReels[reelIndex], anticipationIcons);
			return result;
		}

		protected virtual int[] GetAnticipationIcons()
		{
			return AnticipationConfig.AnticipationIcons;
		}

		protected virtual void PrepareReelsData()
		{
			for (int i = 0; i < Engine.ReelConfig.ReelCount; i++)
			{
				var parameters = CollectParams(i);
				ReelStopParamsList[i] = parameters;
			}
		}

		protected virtual void MakeSequentialAnticipatedReels()
		{
			for (int i = Engine.ReelConfig.ReelCount - 1; i > 0; i--)
			{
				var currStopParams = ReelStopParamsList[i];
				var prevStopParams = ReelStopParamsList[i - 1];

				// Copies the previous reel's flag so this reel's sequence hides the anticipators
				// shown on it.
				currStopParams.PrevReelWasAnticipated = prevStopParams.NeedAccelerateNextReel;
			}
		}

		protected virtual void CalculateSpinStopDelays()
		{
			for (int i = Engine.ReelConfig.ReelCount - 1; i > 0; --i)
			{
				var stopParams = ReelStopParamsList[i];

				// A reel after one that started anticipation waits ContinueDurationAnticipating,
				// and others wait SpinStopDelay, so only reel 0 keeps its GetStopDelay value.
				if (ReelStopParamsList[i - 1].NeedAccelerateNextReel)
				{
					stopParams.Delay = AnticipationConfig.ContinueDurationAnticipating;
				}
				else
				{
					stopParams.Delay = SpinConfig.SpinStopDelay;
				}
			}
		}
	}
}
