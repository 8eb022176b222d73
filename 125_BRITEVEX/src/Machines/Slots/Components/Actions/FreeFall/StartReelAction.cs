/*
 * Starts one reel spinning. After a delay proportional to the reel index, it starts each row's
 * entity from the bottom row up, with a fixed delay between rows. It finishes only when all of the
 * reel's entities have reported acceleration. The event handler is attached in the constructor, so
 * it counts accelerations from construction on.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.Components;
using BRITEVEX.AnimationActions;

namespace BRITEVEX.Machines.Slots.Components.Actions.FreeFall
{
	internal class StartReelAction : BaseAction
	{
		private readonly AbstractIntervalAction _action;

		public StartReelAction(ReelEngine engine, int reel, ISpinConfig spinConfig)
		{
			List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();
			EmptyIntervalAction emptyIntervalAction = new EmptyIntervalAction(0f);
			// Reel 2 with a 50 ms start delay waits 100 ms before its first row.
			emptyIntervalAction.DurationInMilliseconds = reel * spinConfig.SpinStartDelay;
			actions.Add(emptyIntervalAction);
			for (int row = engine.ReelConfig.LineCount - 1; row >= 0; row--)
			{
				// Copies the row so each delegate starts its own row instead of the loop
				// variable's last value.
				int closureRow = row;
				actions.Add(new FuncIntervalAction(delegate
				{
					engine.StartEntity(reel, closureRow, new Vector2D(0f, spinConfig.SpinSpeed), spinConfig.AccelerationDuration);
				}, true));
				EmptyIntervalAction emptyIntervalAction2 = new EmptyIntervalAction(0f);
				emptyIntervalAction2.DurationInMilliseconds = spinConfig.SpinStartDelay;
				actions.Add(emptyIntervalAction2);
			}
			AbstractIntervalAction wait = new EmptyIntervalAction(0f);
			wait.DurationInMilliseconds = -2.1474836E+09f;
			// Counts down once per accelerated entity of this reel; at zero the wait ends and the
			// handler detaches itself.
			int countEntityInReel = engine.ReelConfig.LineCount;
			System.Action<Monosyne.Entities.Entity> onEntityAccelerated = null;
			onEntityAccelerated = delegate(Monosyne.Entities.Entity entity)
			{
				Monosyne.Entities.Index componentIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
				if (entity.Get<int>(componentIndex) == reel && --countEntityInReel == 0)
				{
					wait.End();
					engine.EntityAccelerated -= onEntityAccelerated;
				}
			};
			engine.EntityAccelerated += onEntityAccelerated;
			// Running the wait beside the sequence makes the action last until both the start
			// commands and the accelerations are done.
			_action = new ParallelInterval(wait, new SequenceInterval(actions));
		}

		protected override AbstractIntervalAction Build()
		{
			return _action;
		}
	}
}
