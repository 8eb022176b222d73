/*
 * Builds one reel's stop sequence: wait StopDelay, send the stop command, optionally show
 * anticipators once the reel has stopped, and optionally play the acceleration sound while ramping
 * to AnticipatedSpinSpeed over AcceleratedDuration. Subclasses reuse the protected fields and
 * override ShowAnticipator or Build.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Components.Actions.Stop
{
	internal class SingleReelStopAction : BaseAction
	{
		protected readonly ReelEngine Engine;
		protected readonly int ReelId;
		protected readonly IEnumerable<int> IconsOnReel;
		protected readonly int StopDelay;
		protected readonly bool ShowAnticipation;
		protected readonly IAnticipationConfig Config;
		protected readonly bool AccelerateReel;
		protected readonly IReelSoundModel Sounds;
		protected readonly IReelAnimationActivator AnticipatorActivators;

		internal SingleReelStopAction(
			ReelEngine engine,
			int reelId,
			IEnumerable<int> iconsOnReel,
			int stopDelay,
			bool showAnticipation,
			IAnticipationConfig config,
			bool accelerateReel,
			IReelSoundModel sounds,
			IReelAnimationActivator anticipatorActivators)
		{
			Engine = engine;
			ReelId = reelId;
			IconsOnReel = iconsOnReel;
			StopDelay = stopDelay;
			ShowAnticipation = showAnticipation;
			Config = config;
			AccelerateReel = accelerateReel;
			Sounds = sounds;
			AnticipatorActivators = anticipatorActivators;
		}

		protected override AbstractIntervalAction Build()
		{
			var actions = new List<AbstractIntervalAction>();

			actions.Add(new DelayAction(StopDelay));
			actions.Add(new ReelStopAction(Engine, ReelId, IconsOnReel));

			if (ShowAnticipation)
			{
				// shows anticipator right after the reel stops
				actions.Add(new WaitForReelStop(Engine, ReelId));

				// Each anticipation icon adds its own show and sound steps, in config order.
				for (var i = 0; i < Config.AnticipationIcons.Length; ++i)
					actions.AddRange(ShowAnticipator(i));
			}

			if (AccelerateReel)
			{
				var vel = new Vector2D(0, Config.AnticipatedSpinSpeed);

				actions.Add(new PlaySoundAction(Sounds.GetReelAccelerationSound()));
				actions.Add(new ChangeVelocityFromReelAction(Engine, ReelId, vel, Config.AcceleratedDuration));
			}

			return new SeriesAction(actions);
		}

		/// <summary>
		/// Returns no steps when the icon is not on this reel. Otherwise it starts the activator
		/// and plays the anticipator sound looked up by reel and by the icon's index in
		/// AnticipationIcons, not its id.
		/// </summary>
		protected virtual IEnumerable<AbstractIntervalAction> ShowAnticipator(int index)
		{
			var actions = new List<AbstractIntervalAction>();
			var anticipatedIconId = Config.AnticipationIcons[index];
			if (!IconsOnReel.Contains(anticipatedIconId))
				return actions;

			// Takes the first occurrence, computed from a list snapshot when the action is built.
			var iconPosition = IconsOnReel.ToList().IndexOf(anticipatedIconId);

			var showAction = new FuncIntervalAction(() =>
			{
				AnticipatorActivators.Start(new ReelActivatorParameters(ReelId, iconPosition, anticipatedIconId, index));
			});

			actions.Add(showAction);
			// play sound anticipator manually
			actions.Add(new PlaySoundAction(Sounds.GetAnticipatorSound(ReelId, index)));

			return actions;
		}
	}
}
