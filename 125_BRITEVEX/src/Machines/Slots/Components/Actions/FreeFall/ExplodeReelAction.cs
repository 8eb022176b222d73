/*
 * Drops the icons of one free-fall reel into the gaps left by exploded rows, then recycles the
 * exploded entities into the rows freed at the top. ExplodeReelAction.Build queues one move per
 * entity, each followed by a fixed pause, and ends the series with FallingSoundAction. That action
 * listens to the engine's EntityStoped event and holds the series until the first moved entity
 * reports a stop, then plays the reel's stop sound.
 */
namespace BRITEVEX.Machines.Slots.Components.Actions.FreeFall
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using FreeFallSlot.Engine;
	using global::ReelsEngine;
	using global::ReelsEngine.BaseGame.Config;
	using Monosyne;
	using Monosyne.Actions;
	using Monosyne.Actions.Interval;
	using Monosyne.Entities;
    using BRITEVEX.AnimationActions;

	public class ExplodeReelAction : BaseAction
	{
		/// <summary>
		/// Pause in milliseconds after each queued move.
		/// </summary>
		private const int FallDelay = 250;

		private readonly FreeFallReelsEngine _engine;
		private readonly int _reel;
		private readonly int[] _lines;
        private readonly List<List<int>> _newViewReels; 
		private readonly ISpinConfig _config;
		private readonly IReelSoundModel _sounds;

		internal ExplodeReelAction(FreeFallReelsEngine engine, int reel, int[] lines, List<List<int>> newViewReels,
		    ISpinConfig config, IReelSoundModel sounds)
		{
			_engine = engine;
			_reel = reel;
			_lines = lines;
		    _newViewReels = newViewReels;
			_config = config;
			_sounds = sounds;
		}

		protected override AbstractIntervalAction Build()
		{
			var maxVelocity = new Vector2D(0, _config.SpinSpeed);
			// Sorts the caller's array in place into descending row order. _lines must hold at
			// least one row, because _lines[0] is read below.
			Array.Sort(_lines, (x, y) => y - x);
			var seriesActions = new List<AbstractIntervalAction>();
			var hiden = _lines.Select(t => _engine.GetStopedEntity(_reel, t)).ToList();
			// nofw counts the exploded rows at or below the current row, so each surviving entity
			// falls by that many rows; j walks the sorted exploded rows. Example with rows {3,1}:
			// row 2 moves to 3 and row 0 moves to 2, then the entities from rows 3 and 1 go to
			// rows 1 and 0.
			int nofw = 1, j = 1;
			Entity firstFallingEntity = null;
			for (int i = _lines[0] - 1; i >= 0; i--)
			{
				if (j < _lines.Length && i == _lines[j])
				{
					nofw++;
					j++;
				}
				else
				{
					var ent = _engine.GetStopedEntity(_reel, i);
					if (firstFallingEntity == null)
					    firstFallingEntity = ent;
					// These are fresh locals on each pass, so each deferred closure keeps its own
					// row values instead of sharing the loop variable i.
					int path = i + nofw;
				    int index = i;
				    seriesActions.Add(new FuncIntervalAction(() =>
				    {
				        if (ent == null)
				        {
				            throw new ArgumentNullException($"1th For reel: {_reel} line: {index} path: {path}");
                        }

				        _engine.IconEnumerator.SetWinIndex(_reel, path, _newViewReels[_reel][path]);
				        _engine.MoveEntityTo(ent, path, maxVelocity);
				    }));
					seriesActions.Add(new EmptyIntervalAction { DurationInMilliseconds = FallDelay });
				}
			}
			for(int i = 0; i < hiden.Count; i++)
			{
                var closure = i;
                // When the exploded rows are distinct, nofw now equals their count, so counting
                // down fills rows nofw-1 through 0 with the recycled entities.
                --nofw;
				var path = nofw;
				// If nothing sat above the exploded rows, the falling sound waits on the first
				// recycled entity instead.
				if (firstFallingEntity == null)
				    firstFallingEntity = hiden[closure];
                seriesActions.Add(new FuncIntervalAction(() =>
                {
                    if (hiden[closure] == null)
                    {
                        throw new ArgumentNullException($"2th For reel: {_reel} hiden: {hiden[closure]} path: {path}");
                    }
                    _engine.IconEnumerator.SetWinIndex(_reel, path, _newViewReels[_reel][path]);
                    _engine.MoveEntityTo(hiden[closure], path, maxVelocity);
                }));
                seriesActions.Add(new EmptyIntervalAction { DurationInMilliseconds = FallDelay });
			}
			seriesActions.Add(new FallingSoundAction(_engine, firstFallingEntity, _reel, _sounds));
			return new SeriesAction(seriesActions);
		}
	}

	internal class FallingSoundAction : BaseAction
	{
		private readonly AbstractIntervalAction _action;

		/// <summary>
		/// The handler is attached here at construction, not in Build, so it is already listening
		/// while the earlier moves run.
		/// </summary>
		internal FallingSoundAction(ReelEngine engine, Monosyne.Entities.Entity firstFallingEntity, int reel, IReelSoundModel sounds)
		{
			// With no entity to watch or no sound model, this step takes no time.
			if (firstFallingEntity == null || sounds == null)
			{
			    _action = new EmptyIntervalAction(0.0f);
			    return;
			}

			var actionpass = new global::ReelsEngine.BaseGame.WaitAction();

			// The handler is declared before it is assigned so it can detach itself. It ignores
			// other entities, runs once, plays the reel's stop sound if there is one, and sets
			// Skip on the wait.
			Action<Monosyne.Entities.Entity> callback = null;
			callback = entity =>
			{
			    if (!entity.Equals(firstFallingEntity))
			        return;
			    engine.EntityStoped -= callback;
				var sound = sounds.GetStopReelSound(reel);
				if (sound != null)
				    sound.Play();
				actionpass.Skip = true;
			};
			engine.EntityStoped += callback;

			_action = actionpass;
		}

		protected override AbstractIntervalAction Build()
		{
			return _action;
		}
	}
}
