/*
 * Builds the timed action sequences a slot machine plays once the reels stop: the reel-stop plan
 * and the win presentations for regular, scatter, bonus, free-spin and auto-spin results. Each
 * presentation fills an AnimationLinesData. Its first item holds the winning paylines, and the
 * later items hold per-line or per-icon highlights. That data goes to
 * ActionPlans.Line.StartLineAnimations, usually alongside a matching sound sequence.
 * Line.LineIndex is one-based for paylines, and 0 marks a scatter win, so every payline lookup
 * subtracts one. The scatter and bonus plans also dispatch a vibration event in parallel with the
 * animation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Controllers.Infra.Events;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Games.Common.Vibration;
using BRITEVEX.ReelsEngine;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Common
{
	/// <summary>
	/// Reel positions are flat indexes into the visible grid, where reel = index % reelCount and
	/// row = index / reelCount; with 5 reels, index 7 is reel 2, row 1.
	/// </summary>
	public class RegularWildActionPlanBuilder : BaseActionPlanBuilder
	{
		protected readonly ISlotEventDispatcher SlotEventDispatcher;

		/// <summary>
		/// Passed to StartLineSound so that a regular win either pauses or stops the spin sound.
		/// </summary>
		private bool _pauseSpinSound;
	    

		public RegularWildActionPlanBuilder(ReelEngine engine, ISlotEventDispatcher slotEventDispatcher, ILineModel lineModel, IReelsLinesObject lineRenderer, string animationName, IReelAnimationActivator anticipatorActivator, IReelAnimationActivator wildActivator, IReelAnimationActivator featureActivator, List<int> wildIcons, List<int> scatterIcons, IWildEnumerator enumerator) : base(engine, lineModel, lineRenderer, animationName, anticipatorActivator, wildActivator, featureActivator, wildIcons, scatterIcons, enumerator)
		{
			SlotEventDispatcher = slotEventDispatcher;
		}

		/// <summary>
		/// Stops every reel on its own column of viewReels and waits until the slot reports it has
		/// stopped, then fades out the spin-start sound.
		/// </summary>
		public override AbstractIntervalAction BuildStopRegularSpinPlan(List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
		{
			return new SequenceInterval(new AbstractIntervalAction[] { RegularWildActionPlans.Spin.RegularSpinStop(engine, config.SpinStopDelay, viewReels, sounds), ActionPlans.Sounds.FadeStop(sounds.GetStartSpinSound()) });
		}

		public override AbstractIntervalAction BuildScatterLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IAnticipationConfig anticipatorConfig, IReelSoundModel sounds)
		{
			// Starts from empty data, so BaseScatterLineAnimation fills item 0 with paylines and
			// item 1 with scatter icons.
			var data = new AnimationLinesData();

			return BaseScatterLineAnimation(winLines, viewReels, config, sounds, data);
		}

		public override AbstractIntervalAction BuildRegularLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
		{
			var data = new AnimationLinesData();

			// Item 0 gathers every winning payline so they all animate together first; LineIndex 3
			// maps to lineModel.GetLine(2).
			AnimationLinesDataItem item;
			item = new AnimationLinesDataItem();
			foreach (var line in from line in winLines where line.LineIndex != 0 select line)
			{
				item.LinesBatch.Add(lineModel.GetLine(line.LineIndex - 1));
			}
			data.Add(item);

			// Then one item per payline follows, so each line is shown on its own after the
			// combined pass.
			foreach (var line in from p in winLines where p.LineIndex != 0 select p)
			{
				item = MakeExcludedLineDataItem(line, viewReels, -1);
				data.Add(item);
			}

			List<AbstractIntervalAction> actions = new List<AbstractIntervalAction> {
				new ParallelInterval(new RepeatInterval(ActionPlans.Line.StartLineAnimations(engine, lineRenderer, data, animationName, (float) config.BlinkDuration, config.BlinkIterations, WildIcons, WildEnumerator, viewReels, wildActivator), 0),
					GetStartLineSoundAction(data, config, sounds))
			};
			return new SequenceInterval(actions);
		}
        
		/// <summary>
		/// Free spins blink config.BlinkIterations times, while auto spins below pass a fixed count
		/// of 1.
		/// </summary>
		public override AbstractIntervalAction BuildFreeSpinsLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
		{
			return BuildCommonAnimation(winLines, viewReels, config, sounds, config.BlinkIterations);
		}

		public override AbstractIntervalAction BuildAutoSpinsLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
		{
			return BuildCommonAnimation(winLines, viewReels, config, sounds, 1);
		}
        
		public override AbstractIntervalAction BuildBonusLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IAnticipationConfig anticipatorConfig, IReelSoundModel sounds)
		{
			var data = new AnimationLinesData();

			var item = new AnimationLinesDataItem();

			// Icon indexes from every winning line, scatter lines included, are collected for the
			// bonus scan below.
			List<int> indexes = new List<int>();
			foreach (var line in winLines)
			{
				if (line.LineIndex != 0)
				{
					item.LinesBatch.Add(lineModel.GetLine(line.LineIndex - 1));
				}
				indexes.AddRange(line.IconsIndexes);
			}

			data.Add(item);

			item = new AnimationLinesDataItem();

			foreach (var index in indexes)
			{
				// Only cells whose symbol is in the base-class _bonusIcons get a yellow outline
				// and an animated icon; with 5 reels, index 12 reads viewReels[2][2].
				int closureReel = index % reelCount;
				int closurePosition = index / reelCount;
				int closureValue = viewReels[closureReel][closurePosition];
				if (_bonusIcons.Contains(closureValue))
				{
					item.LinesBatch.Add(new ColoringLine(Color.Yellow, lineModel.GetSymbolBoundLine(index).Line));
					item.IconsBatch.Add(new IconIndex(closureReel, closurePosition, closureValue, true));
				}
			}

			data.Add(item);

			List<AbstractIntervalAction> actions = new List<AbstractIntervalAction> {
				new ParallelInterval(ActionPlans.Line.StartLineAnimations(engine, lineRenderer, data, animationName, (float) config.BlinkDuration, config.BlinkIterations, WildIcons, WildEnumerator, viewReels, wildActivator),
					ActionPlans.Sounds.StartLineSound(engine, data, animationName, (float) config.BlinkDuration, config.BlinkIterations, sounds, WildIcons, WildEnumerator, viewReels, wildActivator),
					new DispatchEventAction(SlotEventDispatcher, new VibrationActionEvent(5), true))
			};
			return new SequenceInterval(actions);
		}

		/// <summary>
		/// Counts one more anticipator symbol on closureReel. When the count equals MinIconsForWin
		/// minus one for that anticipator (the second hit if the minimum is 3), it inserts at
		/// stopActionPos a sequence that waits for the reel, plays the acceleration sound and
		/// changes the velocity of every later reel for AcceleratedDuration. Any other count only
		/// appends a wait for the reel. Because the test is an equality, only the hit that reaches
		/// exactly that count starts the acceleration.
		/// </summary>
		protected static void StopAndAccelerateAnticipator(ReelEngine engine, IAnticipationConfig config, IReelSoundModel sounds, int[] successAttempts, int closureAnticipator, int closureReel, Vector2D velocity, List<AbstractIntervalAction> actions, int stopActionPos)
		{
			successAttempts[closureAnticipator]++;
			if (successAttempts[closureAnticipator] == config.MinIconsForWin[closureAnticipator] - 1)
			{
				var sequence = new List<AbstractIntervalAction>()
				{
					ActionPlans.Spin.WaitForStopReel(engine, closureReel),
					ActionPlans.Sounds.Play(sounds.GetReelAccelerationSound()),
					new FuncIntervalAction(() => {
						// Starts at closureReel + 1, so only the reels after the one that landed
						// the symbol change velocity.
						for (int i = closureReel + 1; i < engine.ReelConfig.ReelCount; i++)
						{
							engine.ChangeVelocity(i, velocity, (float) config.AcceleratedDuration);
						}
					}, false)
				};

				actions.Insert(stopActionPos, new Sequence(sequence).AsInterval());
			}
			else
			{
				actions.Add(ActionPlans.Spin.WaitForStopReel(engine, closureReel));
			}
		}

		/// <summary>
		/// Item 0 gets the winning paylines and CreateScatterIconsAnimation appends the scatter
		/// item, so the scatter icons always sit at index 1.
		/// </summary>
		protected AbstractIntervalAction BaseScatterLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds, AnimationLinesData data)
		{
			var item = new AnimationLinesDataItem();

			foreach (var line in from p in winLines where p.LineIndex != 0 select p)
			{
				item.LinesBatch.Add(lineModel.GetLine(line.LineIndex - 1));
			}

			var lineAnimationEmpty = item.LinesBatch.Count == 0;
			data.Add(item);

			CreateScatterIconsAnimation(winLines, viewReels, data);

			var actions = new List<AbstractIntervalAction>();

			// With the default sound action, the spin sound is only stopped inside
			// GetWinningLinesSoundAction, which runs only when item 0 has lines; a scatter-only
			// win stops it here instead.
			if (lineAnimationEmpty)
			{
				actions.Add(ActionPlans.Sounds.Stop(sounds.GetStartSpinSound()));
			}

            actions.Add(new ParallelInterval(
				BaseScatterLineAnimationsAction(viewReels, config, data),
				BaseScatterSoundsAction(config, sounds, data),
				new DispatchEventAction(SlotEventDispatcher, new VibrationActionEvent(5), true)
			));

			return new SequenceInterval(actions);
		}

		/// <summary>
		/// Virtual hooks let a game replace the scatter animation or its sound while keeping the
		/// data layout built above.
		/// </summary>
		protected virtual AbstractIntervalAction BaseScatterLineAnimationsAction(List<List<int>> viewReels, ISpinConfig config, AnimationLinesData data)
		{
			return ActionPlans.Line.StartLineAnimations(engine, lineRenderer, data, animationName, (float) config.BlinkDuration, config.BlinkIterations, WildIcons, WildEnumerator, viewReels, wildActivator);
		}

		protected virtual AbstractIntervalAction BaseScatterSoundsAction(ISpinConfig config, IReelSoundModel sounds, AnimationLinesData data)
		{
			return RegularWildActionPlans.Sounds.StartLineSound(engine, data, animationName, (float) config.BlinkDuration, config.BlinkIterations, sounds, WildIcons);
		}
        
		protected void CreateScatterIconsAnimation(IEnumerable<Line> winLines, List<List<int>> viewReels, AnimationLinesData data)
		{

			AnimationLinesDataItem item;

			item = new AnimationLinesDataItem();

			// Picks the first line with LineIndex 0 whose first cell holds a scatter symbol; that
			// first index is split into reel and row the same way as every other index.
			var scatterLine = winLines.FirstOrDefault(p => p.LineIndex == 0 && ScatterIcons.Contains(viewReels[p.IconsIndexes.First() % reelCount][p.IconsIndexes.First() / reelCount]));
			if (scatterLine != null && scatterLine.IconsIndexes != null)
			{
				foreach (var index in scatterLine.IconsIndexes)
				{
					item.LinesBatch.Add(new ColoringLine(Color.Yellow, lineModel.GetSymbolBoundLine(index).Line));

					int closureReel = index % reelCount;
					int closurePosition = index / reelCount;

					var value = viewReels[closureReel][closurePosition];
					item.IconsBatch.Add(new IconIndex(closureReel, closurePosition, value, true));
				}
			}

			// The item is added even when no scatter line is found, so item positions stay fixed
			// and an empty item produces no icon sound.
			data.Add(item);
		}

		/// <summary>
		/// Regular wins pass _pauseSpinSound here; the scatter sound action uses the default of
		/// stopping the spin sound.
		/// </summary>
		protected virtual AbstractIntervalAction GetStartLineSoundAction(AnimationLinesData data, ISpinConfig config, IReelSoundModel sounds)
		{
			return RegularWildActionPlans.Sounds.StartLineSound(engine, data, animationName, (float) config.BlinkDuration, config.BlinkIterations, sounds, WildIcons, _pauseSpinSound);
		}
        
		protected virtual AbstractIntervalAction BuildCommonAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds, int blinkIterations)
		{
			// With no winning lines, the plan is only a pause of NoWinDelay, with no sound or line
			// animation.
			if (winLines.Count == 0)
			{
				return ActionPlans.Delay((float) config.NoWinDelay);
			}

			var data = new AnimationLinesData();
			var item = new AnimationLinesDataItem();
			foreach (var line in from line in winLines where line.LineIndex != 0 select line)
			{
				item.LinesBatch.Add(lineModel.GetLine(line.LineIndex - 1));
			}
			data.Add(item);

			// The win sound starts, the lines blink blinkIterations times, then the win sound
			// stops; there are no per-line items, so only the combined pass is shown.
			return new SequenceInterval(new List<AbstractIntervalAction> { ActionPlans.Sounds.Play(sounds.GetWinSound()), ActionPlans.Line.StartLineAnimations(engine, lineRenderer, data, animationName, (float) config.BlinkDuration, blinkIterations, WildIcons, WildEnumerator, viewReels, wildActivator), ActionPlans.Sounds.Stop(sounds.GetWinSound()) });
		}
	}
}
