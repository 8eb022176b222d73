/*
 * Stops every reel on a given final view and, after all reel stops finish, fades out the spin
 * start sound.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;

namespace BRITEVEX.Machines.Slots.Components.Actions.FreeFall
{
	internal class SlotStopAction : BaseAction
	{
		protected readonly ReelEngine _engine;

		/// <summary>
		/// Final icons per reel; needs an entry for every reel, each holding one icon per row.
		/// </summary>
		protected readonly List<List<int>> _viewReels;

		protected readonly ISpinConfig _config;

		protected readonly IReelSoundModel _sounds;

		internal SlotStopAction(ReelEngine engine, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
		{
			_engine = engine;
			_viewReels = viewReels;
			_config = config;
			_sounds = sounds;
		}

		protected override AbstractIntervalAction Build()
		{
			List<AbstractIntervalAction> list = new List<AbstractIntervalAction>();
			// All reels are launched together, but each StopReelAction delays itself by its reel
			// index, so they stop in reel order.
			for (int i = 0; i < _engine.ReelConfig.ReelCount; i++)
			{
				int reel = i;
				list.Add(new StopReelAction(_engine, reel, _viewReels[reel], _config, _sounds));
			}
			return new SequenceInterval(new ParallelInterval(list), new FadeStopSoundAction(_sounds.GetStartSpinSound()));
		}
	}
}
