/*
 * Works out which reels hold an expandable wild and builds timed actions that start, restart and
 * stop the wild animations on those reels. GetExpandableWildReels picks the reels.
 * ExpandWildAction starts an animation on each one and returns the parameters it used.
 * UpdateWildAction and AllLinesBlinkAction stop a previous parameter set and start a new one built
 * from win-line cells, and GetStopWildAction stops a set. The parameter list each builder returns
 * is what the next update or stop call needs as its old set. Cells are addressed as row *
 * reelCount + reel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.AnimationActions;

namespace BRITEVEX.Machines.Slots.Components.Actions.ExpandableWilds
{
	internal class ExpandableWildHelper
	{
		/// <summary>
		/// A reel qualifies only if three things hold: its visible icon count equals
		/// wildEnumerator.WildSize, it shows at least one wild icon, and some win line has a cell
		/// on it. For example, with reelCount 5, cell 7 maps to reel 7 % 5 = 2.
		/// </summary>
		public static List<int> GetExpandableWildReels(List<List<int>> viewReels, IReadOnlyCollection<Line> winLines, List<int> wildIcons, IWildEnumerator wildEnumerator, int reelCount)
		{
			List<int> expandableReels = new List<int>();
			// No win lines means no expansion, even when wilds are visible.
			if (winLines.Count == 0)
			{
				return expandableReels;
			}
			for (int i = 0; i < viewReels.Count; i++)
			{
				List<int> reelIcons = viewReels[i];
				if (reelIcons.Count == wildEnumerator.WildSize && reelIcons.Intersect(wildIcons).Any() && winLines.Any((Line line) => (from idx in line.IconsIndexes
					select idx % reelCount).Any((int reelIndex) => reelIndex == i)))
				{
					expandableReels.Add(i);
				}
			}
			return expandableReels;
		}

		public static bool IsExpandableWild(List<int> wildReels, int reel)
		{
			return wildReels.Contains(reel);
		}

		/// <summary>
		/// When the returned action runs it stops every given parameter set; the sequence is
		/// enumerated at that moment, not when the action is built.
		/// </summary>
		public static AbstractIntervalAction GetStopWildAction(IReelAnimationActivator wildActivator, IEnumerable<ReelActivatorParameters> reelActivatorParameters)
		{
			return new FuncIntervalAction(delegate
			{
				foreach (ReelActivatorParameters reelActivatorParameter in reelActivatorParameters)
				{
					wildActivator.Stop(reelActivatorParameter);
				}
			}, true);
		}

		public static Tuple<List<ReelActivatorParameters>, AbstractIntervalAction> ExpandWildAction(List<List<int>> viewReels, List<int> wildIcons, IWildEnumerator wildEnumerator, IReelAnimationActivator wildActivator, List<int> wildReels)
		{
			List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();
			List<ReelActivatorParameters> startedParameters = new List<ReelActivatorParameters>();
			for (int i = 0; i < viewReels.Count; i++)
			{
				if (!IsExpandableWild(wildReels, i))
				{
					continue;
				}
				// Intersect keeps the reel's own order, so the first wild in row order is chosen
				// and IndexOf gives its row.
				int iconId = viewReels[i].Intersect(wildIcons).First();
				int iconLine = viewReels[i].IndexOf(iconId);
				int iconIndex = wildEnumerator.GetIconIndex(iconId, i, iconLine, viewReels);
				int iconPosition = wildEnumerator.GetIconPosition(iconId, i, iconLine, viewReels);
				// Here the fourth argument is the wild's row; CollectReelActivationParameters
				// passes WildActivator.CycleAnimation there instead.
				ReelActivatorParameters activatorParameters = new ReelActivatorParameters(i, iconPosition, iconIndex, iconLine);
				startedParameters.Add(activatorParameters);
				actions.Add(new FuncIntervalAction(delegate
				{
					wildActivator.Start(activatorParameters);
				}, true));
				actions.Add(new DelayAction(wildActivator.AnimationDuration(activatorParameters)));
			}
			// Each start and its delay share one parallel group, so the whole action lasts as long
			// as the longest wild animation. An empty wildReels yields an empty group.
			return new Tuple<List<ReelActivatorParameters>, AbstractIntervalAction>(startedParameters, new ParallelInterval(actions));
		}

		public static Tuple<List<ReelActivatorParameters>, AbstractIntervalAction> UpdateWildAction(IEnumerable<ReelActivatorParameters> oldParams, List<List<int>> viewReels, Line winLine, List<int> wildIcons, IWildEnumerator wildEnumerator, IReelAnimationActivator wildActivator, List<int> wildReels, int reelCount)
		{
			// The new parameters are computed now, when the action is built, from the view and
			// line passed in.
			List<ReelActivatorParameters> newParams = CollectReelActivationParameters(viewReels, winLine, wildIcons, wildEnumerator, wildReels, reelCount);
			FuncIntervalAction funcIntervalAction = new FuncIntervalAction(delegate
			{
				// Old animations are stopped before new ones start, so a reel present in both sets
				// ends with its new animation started last.
				foreach (ReelActivatorParameters oldParam in oldParams)
				{
					wildActivator.Stop(oldParam);
				}
				foreach (ReelActivatorParameters newParam in newParams)
				{
					wildActivator.Start(newParam);
				}
			}, true);
			return new Tuple<List<ReelActivatorParameters>, AbstractIntervalAction>(newParams, funcIntervalAction);
		}

		/// <summary>
		/// Builds one parameter set per line cell that falls on an expandable reel, so a line with
		/// two cells on one such reel yields two sets. It always uses wildIcons[0], which must
		/// exist whenever any cell hits a wild reel.
		/// </summary>
		private static List<ReelActivatorParameters> CollectReelActivationParameters(List<List<int>> viewReels, Line winLine, IReadOnlyList<int> wildIcons, IWildEnumerator wildEnumerator, List<int> wildReels, int reelCount)
		{
			List<ReelActivatorParameters> lineParameters = new List<ReelActivatorParameters>();
			foreach (int cellIndex in winLine.IconsIndexes)
			{
				int reelIndex = cellIndex % reelCount;
				if (IsExpandableWild(wildReels, reelIndex))
				{
					int iconLine = cellIndex / reelCount;
					int iconIndex = wildEnumerator.GetIconIndex(wildIcons[0], reelIndex, iconLine, viewReels);
					int iconPosition = wildEnumerator.GetIconPosition(wildIcons[0], reelIndex, iconLine, viewReels);
					lineParameters.Add(new ReelActivatorParameters(reelIndex, iconPosition, iconIndex, WildActivator.CycleAnimation));
				}
			}
			return lineParameters;
		}

		public static Tuple<List<ReelActivatorParameters>, AbstractIntervalAction> AllLinesBlinkAction(AbstractIntervalAction baseAction, IEnumerable<ReelActivatorParameters> oldParams, List<List<int>> viewReels, IReadOnlyCollection<Line> winLines, List<int> wildIcons, IWildEnumerator wildEnumerator, IReelAnimationActivator wildActivator, List<int> wildReels, int reelCount)
		{
			List<ReelActivatorParameters> noParameters = new List<ReelActivatorParameters>();
			// With no lines the base action is returned untouched and the old animations are left
			// running.
			if (winLines.Count == 0)
			{
				return new Tuple<List<ReelActivatorParameters>, AbstractIntervalAction>(noParameters, baseAction);
			}
			// All lines are merged into one line of distinct cells, so each wild cell gets a
			// single parameter set for the whole win.
			Line winLine = new Line
			{
				IconsIndexes = winLines.SelectMany((Line p) => p.IconsIndexes).Distinct().ToList()
			};
			Tuple<List<ReelActivatorParameters>, AbstractIntervalAction> wildUpdate = UpdateWildAction(oldParams, viewReels, winLine, wildIcons, wildEnumerator, wildActivator, wildReels, reelCount);
			float defaultDuration = GetDefaultDuration(wildActivator);
			// The base action is stretched to the wild cycle length only when a wild reel exists
			// and that length is positive; otherwise it keeps its own timing.
			AbstractIntervalAction onceAction = ((wildReels.Count > 0 && defaultDuration > 0f) ? new TimedIntervalAction(baseAction, defaultDuration) : baseAction);
			return new Tuple<List<ReelActivatorParameters>, AbstractIntervalAction>(wildUpdate.Item1, new ParallelInterval(onceAction, wildUpdate.Item2));
		}

		/// <summary>
		/// Probes the activator with reel 0, position and index -1 and the cycle animation to read
		/// a default cycle length.
		/// </summary>
		private static float GetDefaultDuration(IReelAnimationActivator wildActivator)
		{
			ReelActivatorParameters activatorParameters = new ReelActivatorParameters(0, -1, -1, WildActivator.CycleAnimation);
			return wildActivator.AnimationDuration(activatorParameters);
		}
	}
}
