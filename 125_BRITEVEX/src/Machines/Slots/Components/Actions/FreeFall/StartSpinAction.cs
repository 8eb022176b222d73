/*
 * Begins a spin. It clears any anticipation effect and drawn win lines, plays the spin sound, then
 * starts all reels in parallel. Each StartReelAction staggers itself by reel index, so the reels
 * still set off one after another.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Actions.Lines;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions.FreeFall
{
	internal class StartSpinAction : BaseAction
	{
		private readonly ReelEngine _engine;

		private readonly IReelAnimationActivator _anticipatorActivator;

		private readonly IAnticipationConfig _config;

		private readonly IReelsLinesObject _lineRenderer;

		private readonly SoundPlayerNode _sound;

		private readonly ISpinConfig _spinConfig;

		public StartSpinAction(ReelEngine engine, IReelAnimationActivator anticipatorActivator, IAnticipationConfig config, IReelsLinesObject lineRenderer, SoundPlayerNode sound, ISpinConfig spinConfig)
		{
			_engine = engine;
			_anticipatorActivator = anticipatorActivator;
			_config = config;
			_lineRenderer = lineRenderer;
			_sound = sound;
			_spinConfig = spinConfig;
		}

		protected override AbstractIntervalAction Build()
		{
			// The reel actions are created on each Build, which also attaches their acceleration
			// handlers at that moment.
			List<AbstractIntervalAction> list = new List<AbstractIntervalAction>();
			for (int i = 0; i < _engine.ReelConfig.ReelCount; i++)
			{
				int reel = i;
				list.Add(new StartReelAction(_engine, reel, _spinConfig));
			}
			// The order matters: anticipation and lines are cleared and the sound begins before
			// any reel moves.
			return new SequenceInterval(new StopAnticipationAction(_engine, _anticipatorActivator, _config), new ClearLinesAction(_lineRenderer), GetSoundAction(), new ParallelInterval(list));
		}

		/// <summary>
		/// Subclasses may replace the looped sound with another action.
		/// </summary>
		protected virtual AbstractIntervalAction GetSoundAction()
		{
			return new PlaySoundLoopedAction(_sound);
		}
	}
}
