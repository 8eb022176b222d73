/*
 * Builds the timed action plans for a slot whose icons fall into place. The reels start and stop
 * cell by cell with delays between them. After a win, the winning icons explode and are hidden,
 * the icons above them fall, and the hidden ones are reused at the top. The win lines are then
 * shown. Each per-reel step is a sequence of engine commands and delays. It runs in parallel with
 * a wait that a handler on EntityAccelerated or EntityStoped ends once every cell of that reel has
 * reported. The line animations temporarily swap the draw order of the line and icon layers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Entities;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Components;
using ReelsEngine.Enumerators;
using ReelsEngine.Lines;
using BRITEVEX.Machines.Slots.FreeFallSlot.Engine;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.FreeFallSlot
{
	/// <summary>
	/// Handlers are attached to engine events while a plan is built, not when it starts to run, and
	/// each handler removes itself only once the events it counts have arrived.
	/// </summary>
	internal class FreeFallActionPlanBuilder : BaseActionPlanBuilder
	{
		/// <summary>
		/// Name of the looping icon animation that LineAnimation starts on winning icons and stops
		/// at its end.
		/// </summary>
		private const string RepeatedAnimName = "repeated";

		private readonly FreeFallReelsEngine _engine;

		/// <summary>
		/// Name of the icon action whose duration sets how long each exploding icon animates before
		/// it is hidden.
		/// </summary>
		private readonly string _bangAnimName;

		/// <summary>
		/// Milliseconds waited after each entity move in the fall, so the entities on one reel
		/// start falling one after another.
		/// </summary>
		private readonly int _fallDelay;

		/// <summary>
		/// Icon layer renderer, used only to find the node whose parent swaps draw order with the
		/// line layer.
		/// </summary>
		private readonly IReelsIconsObject _animRenderer;

		protected FreeFallReelsEngine Engine
		{
			get
			{
				return _engine;
			}
		}

		protected string BangAnimName
		{
			get
			{
				return _bangAnimName;
			}
		}

		protected int FallDelay
		{
			get
			{
				return _fallDelay;
			}
		}

		public FreeFallActionPlanBuilder(FreeFallReelsEngine engine, ILineModel lineModel, IReelsLinesObject lineRenderer, IReelsIconsObject animRenderer, string animationName, string bangAnimName, int fallDelay, IReelAnimationActivator anticipatorActivator, IReelAnimationActivator wildActivator, IReelAnimationActivator featureActivator, List<int> wildIcons, List<int> scatterIcons, IWildEnumerator wildEnumerator)
		: base(engine, lineModel, lineRenderer, animationName, anticipatorActivator, wildActivator, featureActivator, wildIcons, scatterIcons, wildEnumerator)
		{
			_engine = engine;
			_bangAnimName = bangAnimName;
			_fallDelay = fallDelay;
			_animRenderer = animRenderer;
		}

		private AbstractIntervalAction StartReel(int reel, ISpinConfig config)
		{
			var actions = new List<AbstractIntervalAction>();
			var reelDelay = new EmptyIntervalAction();
			// Staggers the reels: reel 0 starts at once, and each later reel waits one more
			// SpinStartDelay.
			reelDelay.DurationInMilliseconds = reel * config.SpinStartDelay;
			actions.Add(reelDelay);
			for (var line = Engine.ReelConfig.LineCount - 1; line >= 0; line--)
			{
				// Copy for the closure, because a for-loop variable is shared across iterations
				// and every delegate would otherwise see its final value.
				var closereLine = line;
				actions.Add(new FuncIntervalAction(delegate
				{
					Engine.StartEntity(reel, closereLine, new Vector2D(0, config.SpinSpeed), config.AccelerationDuration);
				}, true));
				var lineDelay = new EmptyIntervalAction();
				lineDelay.DurationInMilliseconds = config.SpinStartDelay;
				actions.Add(lineDelay);
			}
			var wait = new EmptyIntervalAction();
			// This wait is finished by wait.End() in the handler below, once the count reaches
			// zero.
			wait.DurationInMilliseconds = int.MinValue;
			var countEntityInReel = Engine.ReelConfig.LineCount;
			Action<Entity> onEntityAccelerated = null;
			onEntityAccelerated = delegate(Entity entity)
			{
				// Events from every reel arrive here, so only entities whose ReelIndex component
				// matches this reel are counted.
				var componentIndex = Engine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
				if (entity.Get<int>(componentIndex) != reel)
				{
					return;
				}
				countEntityInReel--;
				if (countEntityInReel == 0)
				{
					wait.End();
					Engine.EntityAccelerated -= onEntityAccelerated;
				}
			};
			// Subscribed at build time, so events raised before the plan runs also count toward
			// this reel.
			Engine.EntityAccelerated += onEntityAccelerated;
			return new ParallelInterval(wait, new SequenceInterval(actions));
		}

		public override AbstractIntervalAction BuildStartSpinPlan(ISpinConfig config, IReelSoundModel sounds, IAnticipationConfig anticipatorConfig)
		{
			var list = new List<AbstractIntervalAction>();
			for (var i = 0; i < Engine.ReelConfig.ReelCount; i++)
			{
				var reel = i;
				list.Add(StartReel(reel, config));
			}
			// Clears the old win lines and starts the looping spin sound first; the reels then run
			// in parallel, kept apart only by their own reel delays.
			return new SequenceInterval(ActionPlans.Line.ClearLines(lineRenderer), ActionPlans.Sounds.PlayLooping(sounds.GetStartSpinSound()), new ParallelInterval(list));
		}

		/// <summary>
		/// Stops the reel the way StartReel starts it. Each cell, bottom line first, stops on the
		/// icon id that winTapes holds for its line. The plan then waits for EntityStoped from
		/// every cell of this reel.
		/// </summary>
		protected AbstractIntervalAction StopReel(int reel, List<int> winTapes, ISpinConfig config, IReelSoundModel sounds)
		{
			var actions = new List<AbstractIntervalAction>();
			var reelDelay = new EmptyIntervalAction();
			reelDelay.DurationInMilliseconds = reel * config.SpinStopDelay;
			actions.Add(reelDelay);
			for (var line = Engine.ReelConfig.LineCount - 1; line >= 0; line--)
			{
				var closereLine = line;
				actions.Add(new FuncIntervalAction(delegate
				{
					Engine.StopEntity(reel, closereLine, winTapes[closereLine]);
				}, true));
				var lineDelay = new EmptyIntervalAction();
				lineDelay.DurationInMilliseconds = config.SpinStopDelay;
				actions.Add(lineDelay);
			}
			// Plays once all stop commands and their delays have run, not when the cells actually
			// land.
			actions.Add(ActionPlans.Sounds.Play(sounds.GetStopReelSound(reel)));
			var wait = new EmptyIntervalAction();
			wait.DurationInMilliseconds = int.MinValue;
			var countEntityInReel = Engine.ReelConfig.LineCount;
			Action<Entity> onEntityStoped = null;
			onEntityStoped = delegate(Entity entity)
			{
				var componentIndex = Engine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
				if (entity.Get<int>(componentIndex) != reel)
				{
					return;
				}
				countEntityInReel--;
				if (countEntityInReel == 0)
				{
					wait.End();
					Engine.EntityStoped -= onEntityStoped;
				}
			};
			Engine.EntityStoped += onEntityStoped;
			return new ParallelInterval(wait, new SequenceInterval(actions));
		}

		protected AbstractIntervalAction ExplodeIconsOnReel(int reel, int[] lines, int fallDelay, List<List<int>> newViewReels, ISpinConfig config, IReelSoundModel sounds)
		{
			var maxVelocity = new Vector2D(0, config.SpinSpeed);
			// Descending order puts the lowest exploded line first, so the loop starts just above
			// it and meets the other exploded lines in order.
			Array.Sort(lines, (int x, int y) => y - x);
			var actions = new List<AbstractIntervalAction>();
			// Taken at build time in the same descending order, before any move runs.
			var hiden = lines.Select((int t) => Engine.GetStopedEntity(reel, t)).ToList();
			// shift is the distance the current line falls: one for lines[0] plus one for each
			// exploded line passed. Lines below lines[0] never move.
			var shift = 1;
			var nextExploded = 1;
			Entity firstFalling = null;
			for (var line = lines[0] - 1; line >= 0; line--)
			{
				if (nextExploded < lines.Length && line == lines[nextExploded])
				{
					shift++;
					nextExploded++;
					continue;
				}
				var temp = Engine.GetStopedEntity(reel, line);
				if (firstFalling == null)
				{
					firstFalling = temp;
				}
				var path = line + shift;
				actions.Add(new FuncIntervalAction(delegate
				{
					Engine.IconEnumerator.SetWinIndex(reel, path, newViewReels[reel][path]);
					Engine.MoveEntityTo(temp, path, maxVelocity);
				}, true));
				var delay = new EmptyIntervalAction();
				delay.DurationInMilliseconds = fallDelay;
				actions.Add(delay);
			}
			for (var i = 0; i < hiden.Count; i++)
			{
				var closure = i;
				shift--;
				var path = shift;
				// If nothing above the exploded lines fell, the first recycled entity triggers the
				// landing sound.
				if (firstFalling == null)
				{
					firstFalling = hiden[closure];
				}
				actions.Add(new FuncIntervalAction(delegate
				{
					Engine.IconEnumerator.SetWinIndex(reel, path, newViewReels[reel][path]);
					Engine.MoveEntityTo(hiden[closure], path, maxVelocity);
				}, true));
				var delay = new EmptyIntervalAction();
				delay.DurationInMilliseconds = fallDelay;
				actions.Add(delay);
			}
			// A sound model that is not a DefaultReelSoundModel becomes null here, which yields a
			// silent empty action.
			actions.Add(GetFallingSoundAction(firstFalling, reel, sounds as DefaultReelSoundModel));
			return new SequenceInterval(actions);
		}

		/// <summary>
		/// Returns a wait that ends when the given entity raises EntityStoped, playing the reel's
		/// stop sound at that moment. The handler unsubscribes itself on that event.
		/// </summary>
		private AbstractIntervalAction GetFallingSoundAction(Entity firstFallingEntity, int reel, IReelSoundModel sounds)
		{
			if (firstFallingEntity == null || sounds == null)
			{
				return new EmptyIntervalAction();
			}
			var waitAction = new WaitAction();
			Action<Entity> iconFallDownCallBack = null;
			iconFallDownCallBack = delegate(Entity entity)
			{
				if (!entity.Equals(firstFallingEntity))
				{
					return;
				}
				Engine.EntityStoped -= iconFallDownCallBack;
				var stopReelSound = sounds.GetStopReelSound(reel);
				if (stopReelSound != null)
				{
					stopReelSound.Play();
				}
				waitAction.Skip = true;
			};
			Engine.EntityStoped += iconFallDownCallBack;
			return waitAction;
		}

		/// <summary>
		/// Groups the winning cells by reel. It then plays the explode sound with all bang
		/// animations in parallel, followed by the fall of every affected reel in parallel.
		/// </summary>
		public virtual AbstractIntervalAction BuildBangAnimation(List<Line> winLines, List<List<int>> oldViewReels, List<List<int>> newViewReels, ISpinConfig config, IReelSoundModel sounds)
		{
			var explodedLines = new SetArray<int>[Engine.ReelConfig.ReelCount];
			foreach (var winLine in winLines)
			{
				foreach (var iconIndex in winLine.IconsIndexes)
				{
					var reel = iconIndex % Engine.ReelConfig.ReelCount;
					var line = iconIndex / Engine.ReelConfig.ReelCount;
					// Reels without a winning icon stay null and are skipped by both the bang step
					// and the fall step.
					if (explodedLines[reel] == null)
					{
						explodedLines[reel] = new SetArray<int>();
					}
					explodedLines[reel].Add(line);
				}
			}
			var list = new List<AbstractIntervalAction>();
			var bangActions = CollectBangAnimationActions(oldViewReels, explodedLines);
			if (bangActions.Count > 0)
			{
				// The sound is chosen from the old view, before any icon falls.
				var snd = (Engine.IconModel as FreeFallIconModel).GetExplodeSound(GetMaxIconId(winLines, oldViewReels));
				list.Add(ActionPlans.Sounds.Play(snd));
				list.Add(new ParallelInterval(bangActions));
			}
			var fallActions = new List<AbstractIntervalAction>();
			for (var reel = 0; reel < Engine.ReelConfig.ReelCount; reel++)
			{
				if (explodedLines[reel] != null)
				{
					fallActions.Add(ExplodeIconsOnReel(reel, explodedLines[reel].Array, FallDelay, newViewReels, config, sounds));
				}
			}
			list.Add(new ParallelInterval(fallActions));
			if (list.Count == 0)
			{
				return new EmptyIntervalAction();
			}
			return new SequenceInterval(list);
		}

		/// <summary>
		/// Builds one sequence per exploded cell. It starts the bang animation, waits that
		/// animation's own duration, stops it, then hides the entity that sat on the cell when the
		/// plan was built.
		/// </summary>
		protected virtual List<AbstractIntervalAction> CollectBangAnimationActions(List<List<int>> oldViewReels, SetArray<int>[] reels)
		{
			var list = new List<AbstractIntervalAction>();
			for (var i = 0; i < Engine.ReelConfig.ReelCount; i++)
			{
				for (var j = 0; reels[i] != null && j < reels[i].Array.Length; j++)
				{
					var closereLine = reels[i].Array[j];
					float duration = 0;
					var iconActions = new List<AbstractIntervalAction>();
					var icon = engine.IconModel.Icon(0, oldViewReels[i][closereLine], true);
					AbstractAction bangAction;
					// If the icon has no action with the bang name, the delay is zero and the
					// entity is hidden right after the animation starts.
					if (icon != null && ((ControlNode)icon).Actions.TryGetValue(BangAnimName, out bangAction))
					{
						duration = ((AbstractIntervalAction)bangAction).DurationInMilliseconds;
					}
					iconActions.Add(ActionPlans.Line.StartAnimationOnIcon(engine, i, closereLine, BangAnimName));
					var delay = new EmptyIntervalAction();
					delay.DurationInMilliseconds = duration;
					iconActions.Add(delay);
					var hidenEntity = Engine.GetStopedEntity(i, closereLine);
					iconActions.Add(ActionPlans.Line.StopAnimationOnIcon(engine, i, closereLine, BangAnimName));
					iconActions.Add(new FuncIntervalAction(delegate
					{
						Engine.HideEntity(hidenEntity);
					}, true));
					list.Add(new SequenceInterval(iconActions));
				}
			}
			return list;
		}

		/// <summary>
		/// Returns the smallest non-wild icon id among the distinct winning cells, or -1 when there
		/// are none or all of them are wild. Example: winning ids 7 and 3 plus a wild give 3.
		/// </summary>
		protected int GetMaxIconId(List<Line> winLines, List<List<int>> viewReels)
		{
			var list = winLines.SelectMany((Line p) => p.IconsIndexes).Distinct().ToList().Select((int p) => viewReels[p % reelCount][p / reelCount]).Except(WildIcons)
				.ToList<int>();
			if (list.Count <= 0)
			{
				return -1;
			}
			return list.Min();
		}

		public override AbstractIntervalAction BuildStopRegularSpinPlan(List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
		{
			var list = new List<AbstractIntervalAction>();
			for (var i = 0; i < Engine.ReelConfig.ReelCount; i++)
			{
				var reel = i;
				list.Add(StopReel(reel, viewReels[reel], config, sounds));
			}
			// The spin sound fades only after every reel has reported all its cells stopped.
			return new SequenceInterval(new ParallelInterval(list), ActionPlans.Sounds.FadeStop(sounds.GetStartSpinSound()));
		}

		/// <summary>
		/// animationData[0] holds all win lines to blink together, and each later item holds one
		/// win's lines and icons. The plan swaps the layer draw order and pauses the spin sound. It
		/// blinks all lines while the icons loop their animation and the win sound plays, then
		/// swaps the order back. Next it blinks each later batch alone, and last it stops the
		/// looping animation on every icon of those batches.
		/// </summary>
		protected virtual AbstractIntervalAction LineAnimation(IReelsLinesObject renderer, AnimationLinesData animationData, float blinkDuration, int blinkIterations, IReelSoundModel sounds, List<List<int>> viewReels)
		{
			// The same blink action instance is added at several points of the plan.
			var blink = ActionPlans.Line.Blink(lineRenderer, blinkDuration, blinkIterations);
			var list = new List<AbstractIntervalAction>
			{
				new FuncIntervalAction(SwapDrawOrder, true)
			};
			var lineActions = new List<AbstractIntervalAction>();
			if (animationData[0].LinesBatch.Count > 0)
			{
				lineActions.Add(ActionPlans.Line.AddLinesToDraw(renderer, animationData[0].LinesBatch));
				lineActions.Add(blink);
			}
			var iconActions = new List<AbstractIntervalAction>();
			for (var i = 1; i < animationData.Count; i++)
			{
				iconActions.AddRange(from p in animationData[i].IconsBatch
				where p.IsAnimated
				select ActionPlans.Line.StartAnimationOnIcon(engine, p.Reel, p.Line, RepeatedAnimName));
			}
			list.Add(ActionPlans.Sounds.Pause(sounds.GetStartSpinSound()));
			list.Add(new ParallelInterval(new SequenceInterval(lineActions), new SequenceInterval(iconActions), ActionPlans.Sounds.Play(sounds.GetWinSound())));
			list.Add(new FuncIntervalAction(SwapDrawOrder, true));
			for (var j = 1; j < animationData.Count; j++)
			{
				list.Add(ActionPlans.Line.AddLinesToDraw(renderer, animationData[j].LinesBatch));
				list.Add(blink);
				list.Add(ActionPlans.Line.ClearLines(renderer));
			}
			for (var k = 1; k < animationData.Count; k++)
			{
				list.AddRange(from p in animationData[k].IconsBatch
				select ActionPlans.Line.StopAnimationOnIcon(engine, p.Reel, p.Line, RepeatedAnimName));
			}
			var sequenceInterval = new SequenceInterval(list);
			// Runs the win-sound wait and icon-sound loop alongside the presentation. The
			// sequence's Done event ends this timed action.
			var timedIntervalAction = new TimedIntervalAction(GetWaitSoundAction(sounds), sequenceInterval.DurationInMilliseconds);
			sequenceInterval.Done += timedIntervalAction.End;
			if (list.Count > 0)
			{
				return new ParallelInterval(sequenceInterval, timedIntervalAction);
			}
			return new EmptyIntervalAction();
		}

		/// <summary>
		/// Waits for the win sound's player to raise PlayingFinished. It then loops the icon sound
		/// for id 3 until the following WaitAction ends, and stops that sound afterwards.
		/// </summary>
		private AbstractIntervalAction GetWaitSoundAction(IReelSoundModel sounds)
		{
			var list = new List<AbstractIntervalAction>();
			var sound = sounds.GetWinSound();
			var waitAction = new WaitAction();
			Action onPlayingFinished = null;
			onPlayingFinished = delegate
			{
				waitAction.Skip = true;
				// Removes itself, so handlers from earlier plans do not pile up on the player.
				sound.Player.PlayingFinished -= onPlayingFinished;
			};
			sound.Player.PlayingFinished += onPlayingFinished;
			list.Add(waitAction);
			var iconSound = engine.IconModel.GetIconSound(3);
			list.Add(ActionPlans.Sounds.PlayLooping(iconSound));
			list.Add(new WaitAction());
			list.Add(ActionPlans.Sounds.Stop(iconSound));
			return new SequenceInterval(list);
		}

		/// <summary>
		/// Exchanges the DrawOrder of the two layers' parents, so calling it twice restores the
		/// original order, as LineAnimation does. It does nothing unless both renderers are the
		/// expected node types.
		/// </summary>
		protected void SwapDrawOrder()
		{
			var linesNode = lineRenderer as AbstractNode;
			var iconsNode = _animRenderer as ContainerNode;
			if (linesNode == null || iconsNode == null)
			{
				return;
			}
			var drawOrder = linesNode.Parent.DrawOrder;
			linesNode.Parent.DrawOrder = iconsNode.Parent.DrawOrder;
			iconsNode.Parent.DrawOrder = drawOrder;
		}

		/// <summary>
		/// The first item batches the lines of all wins with a nonzero LineIndex, mapped to line
		/// model index LineIndex - 1. One item per win, built by MakeExcludedLineDataItem, follows.
		/// </summary>
		public override AbstractIntervalAction BuildRegularLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
		{
			var animationLinesData = new AnimationLinesData();
			var animationLinesDataItem = new AnimationLinesDataItem();
			foreach (var line in from line in winLines
			where line.LineIndex != 0
			select line)
			{
				animationLinesDataItem.LinesBatch.Add(lineModel.GetLine(line.LineIndex - 1));
			}
			animationLinesData.Add(animationLinesDataItem);
			foreach (var winLine in winLines)
			{
				animationLinesDataItem = MakeExcludedLineDataItem(winLine, viewReels, -1);
				animationLinesData.Add(animationLinesDataItem);
			}
			return LineAnimation(lineRenderer, animationLinesData, config.BlinkDuration, config.BlinkIterations, sounds, viewReels);
		}

		/// <summary>
		/// Auto spins use the free-spin presentation unless a subclass overrides this.
		/// </summary>
		protected virtual AbstractIntervalAction AutoSpinLineAnimation(IReelsLinesObject renderer, AnimationLinesData animationData, float blinkDuration, int blinkIterations, IReelSoundModel sounds)
		{
			return FreeSpinLineAnimation(renderer, animationData, blinkDuration, blinkIterations, sounds);
		}

		/// <summary>
		/// With no wins only NoWinDelay elapses. Otherwise only the combined first batch is shown,
		/// with no per-win items and no icon animations.
		/// </summary>
		public override AbstractIntervalAction BuildAutoSpinsLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
		{
			if (winLines.Count == 0)
			{
				return ActionPlans.Delay(config.NoWinDelay);
			}
			var animationLinesData = new AnimationLinesData();
			var animationLinesDataItem = new AnimationLinesDataItem();
			foreach (var line in from line in winLines
			where line.LineIndex != 0
			select line)
			{
				animationLinesDataItem.LinesBatch.Add(lineModel.GetLine(line.LineIndex - 1));
			}
			animationLinesData.Add(animationLinesDataItem);
			return AutoSpinLineAnimation(lineRenderer, animationLinesData, config.BlinkDuration, config.BlinkIterations, sounds);
		}

		/// <summary>
		/// Draws, blinks and clears the first batch while the win sound restarts. If the batch is
		/// empty, it returns an empty action and no sound plays.
		/// </summary>
		protected virtual AbstractIntervalAction FreeSpinLineAnimation(IReelsLinesObject renderer, AnimationLinesData animationData, float blinkDuration, int blinkIterations, IReelSoundModel sounds)
		{
			var blink = ActionPlans.Line.Blink(lineRenderer, blinkDuration, blinkIterations);
			var list = new List<AbstractIntervalAction>();
			if (animationData[0].LinesBatch.Count > 0)
			{
				list.Add(ActionPlans.Line.AddLinesToDraw(renderer, animationData[0].LinesBatch));
				list.Add(blink);
				list.Add(ActionPlans.Line.ClearLines(renderer));
			}
			if (list.Count > 0)
			{
				return new ParallelInterval(new SequenceInterval(list), new SequenceInterval(ActionPlans.Sounds.Stop(sounds.GetWinSound()), ActionPlans.Sounds.Play(sounds.GetWinSound())));
			}
			return new EmptyIntervalAction();
		}

		/// <summary>
		/// Builds the same data as the auto-spin path but passes it to FreeSpinLineAnimation
		/// directly.
		/// </summary>
		public override AbstractIntervalAction BuildFreeSpinsLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
		{
			if (winLines.Count == 0)
			{
				return ActionPlans.Delay(config.NoWinDelay);
			}
			var animationLinesData = new AnimationLinesData();
			var animationLinesDataItem = new AnimationLinesDataItem();
			foreach (var line in from line in winLines
			where line.LineIndex != 0
			select line)
			{
				animationLinesDataItem.LinesBatch.Add(lineModel.GetLine(line.LineIndex - 1));
			}
			animationLinesData.Add(animationLinesDataItem);
			return FreeSpinLineAnimation(lineRenderer, animationLinesData, config.BlinkDuration, config.BlinkIterations, sounds);
		}
	}
}
