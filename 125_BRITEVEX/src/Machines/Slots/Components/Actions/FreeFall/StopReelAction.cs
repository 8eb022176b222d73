/*
 * Stops one reel. After a delay proportional to the reel index, it stops each row's entity on its
 * target icon, from the bottom row up with a fixed gap, then plays the reel's stop sound. It
 * finishes only when every entity of the reel has reported that it stopped. The handler is
 * attached in the constructor.
 */
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.Components;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;

namespace BRITEVEX.Machines.Slots.Components.Actions.FreeFall
{
	internal class StopReelAction : BaseAction
	{
		private readonly AbstractIntervalAction _action;

		/// <summary>
		/// winTapes holds the target icon for each row and must have at least LineCount entries.
		/// </summary>
		internal StopReelAction(ReelEngine engine, int reel, List<int> winTapes, ISpinConfig config, IReelSoundModel sounds)
		{
			List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();
			EmptyIntervalAction emptyIntervalAction = new EmptyIntervalAction(0f);
			// Reel 3 with a 40 ms stop delay waits 120 ms before stopping its first row.
			emptyIntervalAction.DurationInMilliseconds = reel * config.SpinStopDelay;
			actions.Add(emptyIntervalAction);
			for (int row = engine.ReelConfig.LineCount - 1; row >= 0; row--)
			{
				int closureRow = row;
				actions.Add(new FuncIntervalAction(delegate
				{
					engine.StopEntity(reel, closureRow, winTapes[closureRow]);
				}, true));
				EmptyIntervalAction emptyIntervalAction2 = new EmptyIntervalAction(0f);
				emptyIntervalAction2.DurationInMilliseconds = config.SpinStopDelay;
				actions.Add(emptyIntervalAction2);
			}
			// The sound follows the last stop command and its delay, not the entities' actual stop
			// events.
			actions.Add(new PlaySoundAction(sounds.GetStopReelSound(reel)));
			AbstractIntervalAction wait = new EmptyIntervalAction(0f);
			wait.DurationInMilliseconds = -2.1474836E+09f;
			// Counts EntityStoped events for this reel only; the last one ends the wait and
			// detaches the handler.
			int countEntityInReel = engine.ReelConfig.LineCount;
			System.Action<Monosyne.Entities.Entity> onEntityStoped = null;
			onEntityStoped = delegate(Monosyne.Entities.Entity entity)
			{
				Monosyne.Entities.Index componentIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
				if (entity.Get<int>(componentIndex) == reel && --countEntityInReel == 0)
				{
					wait.End();
					engine.EntityStoped -= onEntityStoped;
				}
			};
			engine.EntityStoped += onEntityStoped;
			_action = new ParallelInterval(wait, new SequenceInterval(actions));
		}

		protected override AbstractIntervalAction Build()
		{
			return _action;
		}
	}
}
