/*
 * Running the action subscribes a handler that plays _sounds[reel] on each ReelDirectionChange;
 * both handlers are removed when SlotsStoped fires.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.AnimationActions;

namespace BRITEVEX.Machines.Slots.Components.Actions.Stop
{
	internal class ReelStopSoundAction : BaseAction
	{
		private readonly ReelEngine _engine;
		private readonly SoundPlayerNode[] _sounds;

		internal ReelStopSoundAction(ReelEngine engine, SoundPlayerNode[] sounds)
		{
			_engine = engine;
			_sounds = sounds;
		}

		protected override AbstractIntervalAction Build()
		{
			// With no sounds, an empty step is returned and nothing is subscribed.
			if (_sounds == null || _sounds.Length == 0)
				return new EmptyIntervalAction(0);

			var onReelStop = new System.Action<int>((reel) =>
				{
					// The event's reel index selects the array slot, so the array needs one slot
					// per reel; null slots play nothing.
					var sound = _sounds[reel];

					sound?.Play();
				}
			);

			System.Action onSlotStop = null;
			onSlotStop = () =>
			{
				_engine.ReelDirectionChange -= onReelStop;
				_engine.SlotsStoped -= onSlotStop;
			};

			return new FuncIntervalAction(() =>
			{
				_engine.ReelDirectionChange += onReelStop;
				_engine.SlotsStoped += onSlotStop;
			});
		}
	}
}
