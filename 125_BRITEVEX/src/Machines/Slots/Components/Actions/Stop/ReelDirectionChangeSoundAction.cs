/*
 * Plays a sound once, on the first ReelDirectionChange event after this action runs; the action
 * only subscribes and then finishes.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.AnimationActions;

namespace BRITEVEX.Machines.Slots.Components.Actions.Stop
{
	internal class ReelDirectionChangeSoundAction : BaseAction
	{
		private readonly ReelEngine _engine;
		private readonly SoundPlayerNode _sound;

		internal ReelDirectionChangeSoundAction(ReelEngine engine, SoundPlayerNode sound)
		{
			_engine = engine;
			_sound = sound;
		}

		protected override AbstractIntervalAction Build()
		{
			System.Action<int> onReelDirectionChange = null;
			// The handler removes itself before playing, so later direction changes play nothing;
			// a null sound is skipped.
			onReelDirectionChange = (int reel) =>
			{
				_engine.ReelDirectionChange -= onReelDirectionChange;
				
				_sound?.Play();
			};

			return new FuncIntervalAction(() =>
			{
				_engine.ReelDirectionChange += onReelDirectionChange;
			}, true);
		}
	}
}
