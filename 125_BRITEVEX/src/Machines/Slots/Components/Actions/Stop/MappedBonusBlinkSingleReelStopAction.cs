/*
 * Builds one reel's stop sequence as a variant of SingleReelStopAction. It can skip the pre-stop
 * delay. In the branches that neither show anticipation nor accelerate, it stops the acceleration
 * sound and ramps the reel to a given normal speed.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;

namespace BRITEVEX.Machines.Slots.Components.Actions.Stop
{
	internal class MappedBonusBlinkSingleReelStopAction : SingleReelStopAction
	{
		private readonly int _normalSpinSpeed;
		/// <summary>
		/// When true, the stop command is issued at once, without waiting StopDelay.
		/// </summary>
		private readonly bool _breakImmediately;

		public MappedBonusBlinkSingleReelStopAction (
			ReelEngine engine, int reelId, IEnumerable<int> iconsOnReel, int stopDelay, bool showAnticipation,
			IAnticipationConfig config, bool 
			accelerateReel, IReelSoundModel sounds, IReelAnimationActivator anticipatorActivators,
			int normalSpinSpeed, bool breakImmediately) :
			base(engine, reelId, iconsOnReel, stopDelay, showAnticipation, config, accelerateReel, sounds, anticipatorActivators)
		{
			_normalSpinSpeed = normalSpinSpeed;
			_breakImmediately = breakImmediately;
		}

		/// <summary>
		/// Steps run in series: an optional delay, the stop command, then anticipation or a sound
		/// stop, then a velocity change over Config.AcceleratedDuration, either up to
		/// AnticipatedSpinSpeed or to _normalSpinSpeed.
		/// </summary>
		protected override AbstractIntervalAction Build()
		{
			var actions = new List<AbstractIntervalAction>();

			if (!_breakImmediately)
			{
				actions.Add(new DelayAction(StopDelay));
			}

			actions.Add(new ReelStopAction(Engine, ReelId, IconsOnReel));

			if (ShowAnticipation)
			{
				actions.Add(new WaitForReelStop(Engine, ReelId));

				for (int i = 0; i < Config.AnticipationIcons.Length; i++)
					actions.AddRange(ShowAnticipator(i));
			}
			else
			{
				// Without anticipation, the acceleration sound is stopped straight after the stop
				// command, with no wait for the reel.
				actions.Add(new FuncIntervalAction(() =>
				{
					Sounds.GetReelAccelerationSound().Stop();
				}, true));
			}

			if (AccelerateReel)
			{
				var vel = new Vector2D(0, Config.AnticipatedSpinSpeed);

				actions.Add(new PlaySoundAction(Sounds.GetReelAccelerationSound()));
				actions.Add(new ChangeVelocityFromReelAction(Engine, ReelId, vel, Config.AcceleratedDuration));
			}
			else
			{
				var vel = new Vector2D(0, _normalSpinSpeed);

				actions.Add(new ChangeVelocityFromReelAction(Engine, ReelId, vel, Config.AcceleratedDuration));
				actions.Add(new FuncIntervalAction(() =>
				{
					Sounds.GetReelAccelerationSound().Stop();
				}, true));
			}

			return new SeriesAction(actions);
		}
	}
}
