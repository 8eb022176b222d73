/*
 * Builds one reel's timed stop in the sequential anticipation flow: wait, send the stop command,
 * run an overridable blink step, then either pass anticipation on to the following reel or return
 * to normal spin. Anticipators started on the next reel are cleared by that reel's own sequence
 * through GetHideAnticipatorsAction, once its PrevReelWasAnticipated flag is set. Virtual hooks
 * let subclasses replace the blink, show, hide and target-reel steps.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;

namespace BRITEVEX.Machines.Slots.Components.Actions.Stop
{
	public class SequentialAnticipatedSingleReelStopAction : BaseAction
	{
		protected readonly ReelEngine _engine;
		protected readonly int _reelId;
		protected readonly IEnumerable<int> _iconsOnReel;
		protected readonly int _stopDelay;
		protected readonly bool _showAnticipation;
		protected readonly ISpinConfig _spinConfig;
		protected readonly IAnticipationConfig _config;
		protected readonly bool _accelerateReel;
		protected readonly IReelSoundModel _sounds;
		protected readonly IReelAnimationActivator _anticipatorActivators;

		/// <summary>
		/// True when this reel starts anticipation on the following reel; it picks the branch in
		/// Build and the target in GetAnticipatedReelIndex.
		/// </summary>
		protected readonly bool _needStartAnticipatorOnNextReel;
		protected readonly bool _currentReelHasAnticipatedIcon;
		protected readonly bool _nextReelHasAnticipatedIcon;
		protected readonly bool _prevReelWasAnticipated;

		public SequentialAnticipatedSingleReelStopAction(
			ReelEngine engine,
			int reelId,
			IEnumerable<int> iconsOnReel,
			int stopDelay,
			bool showAnticipation,
			ISpinConfig spinConfig,
			IAnticipationConfig config,
			bool accelerateReel,
			IReelSoundModel sounds,
			IReelAnimationActivator anticipatorActivators,
			bool needStartAnticipatorOnNextReel,
			bool currentReelHasAnticipatedIcon,
			bool nextReelHasAnticipatedIcon,
			bool prevReelWasAnticipated)
		{
			_engine = engine;
			_reelId = reelId;
			_iconsOnReel = iconsOnReel;
			_stopDelay = stopDelay;
			_showAnticipation = showAnticipation;
			_spinConfig = spinConfig;
			_config = config;
			_accelerateReel = accelerateReel;
			_sounds = sounds;
			_anticipatorActivators = anticipatorActivators;
			_needStartAnticipatorOnNextReel = needStartAnticipatorOnNextReel;
			_currentReelHasAnticipatedIcon = currentReelHasAnticipatedIcon;
			_nextReelHasAnticipatedIcon = nextReelHasAnticipatedIcon;
			_prevReelWasAnticipated = prevReelWasAnticipated;
		}

		protected override AbstractIntervalAction Build()
		{
			var actions = new List<AbstractIntervalAction>();

			var delayAction = new DelayAction(_stopDelay);
			actions.Add(delayAction);

			var stopAction = new ReelStopAction(_engine, _reelId, _iconsOnReel);
			actions.Add(stopAction);
			actions.Add(GetBlinkAction());

			// Hiding runs first: it waits for this reel to stop and clears anticipators that the
			// previous reel's sequence showed on it.
			if (_needStartAnticipatorOnNextReel)
			{
				actions.Add(GetHideAnticipatorsAction());

				var anticipatorActions = new List<AbstractIntervalAction>();
				for (var i = 0; i < _config.AnticipationIcons.Length; i++)
				{
					var reel = GetAnticipatedReelIndex();
					if (reel < 0)
						continue;

					anticipatorActions.AddRange(ShowAnticipator(i, reel));
				}

				// The next reel's anticipators, the restarted acceleration sound and the ramp to
				// AnticipatedSpinSpeed over AcceleratedDuration all start together, after the
				// sound has been stopped.
				var parallelAnticipator = new ParallelInterval(anticipatorActions);
				var vel = new Vector2D(0, _config.AnticipatedSpinSpeed);
				var stopCommonSound = new StopSoundAction(_sounds.GetReelAccelerationSound());
				actions.Add(stopCommonSound);
				var startCommonSound = new PlaySoundAction(_sounds.GetReelAccelerationSound());
				var accActions = new ChangeVelocityFromReelAction(_engine, _reelId, vel, _config.AcceleratedDuration);
				var parAcc = new ParallelInterval(startCommonSound, accActions);

				actions.Add(new ParallelInterval(parallelAnticipator, parAcc));
			}
			else
			{
				if (_prevReelWasAnticipated)
				{
					actions.Add(GetHideAnticipatorsAction());
				}

				var normVel = new Vector2D(0, _spinConfig.SpinSpeed);
				var stopCommonSound = new StopSoundAction(_sounds.GetReelAccelerationSound());
				actions.Add(stopCommonSound);
				// A zero duration switches to SpinConfig.SpinSpeed at once.
				var normActions = new ChangeVelocityFromReelAction(_engine, _reelId, normVel, 0);
				actions.Add(normActions);
			}

			return new SeriesAction(actions);
		}

		/// <summary>
		/// The default is an empty, zero-length step; subclasses can override it to add an effect
		/// after the stop command.
		/// </summary>
		protected virtual AbstractIntervalAction GetBlinkAction()
		{
			return new EmptyIntervalAction(0);
		}

		/// <summary>
		/// Checks the icon against this reel's icons but shows it on the given reel. The
		/// direction-change sound is added only when the next reel also holds an anticipation icon,
		/// and is looked up by target reel and icon id.
		/// </summary>
		protected virtual IEnumerable<AbstractIntervalAction> ShowAnticipator(int index, int reel)
		{
			var actions = new List<AbstractIntervalAction>();
			var anticipatedIconId = _config.AnticipationIcons[index];
			if (!_iconsOnReel.Contains(anticipatedIconId))
				return actions;

			var showAction = GetShowAnticipatorAction(index, anticipatedIconId, reel);
			actions.Add(showAction);

			if (_nextReelHasAnticipatedIcon)
			{
				var playDirectionChangeSound = new ReelDirectionChangeSoundAction(_engine,
					_sounds.GetAnticipatorSound(reel, anticipatedIconId));
				actions.Add(playDirectionChangeSound);
			}

			return actions;
		}

		protected virtual AbstractIntervalAction GetShowAnticipatorAction(int anticipatorId, int anticipatorIconId, int reel)
		{
			// Uses the icon's first occurrence, computed when the action is built rather than when
			// it runs.
			var iconPosition = _iconsOnReel.ToList().IndexOf(anticipatorIconId);

			return new FuncIntervalAction(() =>
			{
				_anticipatorActivators.Start(new ReelActivatorParameters(reel, iconPosition, anticipatorIconId, anticipatorId));
			});
		}

		protected virtual AbstractIntervalAction GetHideAnticipatorsAction()
		{
			var actions = new List<AbstractIntervalAction>();

			var waitStop = new WaitForReelStop(_engine, _reelId);
			actions.Add(waitStop);

			for (var i = 0; i < _config.AnticipationIcons.Length; ++i)
			{
				var anticipatedIconId = _config.AnticipationIcons[i];
				var ind = i;

				var stopAction = new FuncIntervalAction(() =>
				{
					// Every anticipation icon is stopped on this reel at position 0, whether it
					// was shown or not.
					_anticipatorActivators.Stop(new ReelActivatorParameters(_reelId, 0, anticipatedIconId, ind));
				});
				
				actions.Add(stopAction);
			}

			return new SeriesAction(actions);
		}

		protected virtual int GetAnticipatedReelIndex()
		{
			// With 5 reels, reel 2 starting on the next reel gives 3 and reel 4 gives -1, so Build
			// skips every icon; otherwise the reel's own index is returned.
			return _needStartAnticipatorOnNextReel ? (_reelId < _engine.ReelConfig.ReelCount - 1 ? _reelId + 1 : -1) : _reelId;
		}
	}
}
