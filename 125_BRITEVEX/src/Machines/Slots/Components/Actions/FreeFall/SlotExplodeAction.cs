/*
 * Builds the explosion step of a falling-reels spin. Winning cells are grouped by reel, an
 * explosion sound is restarted, and every winning icon's explode animation runs in parallel. Then
 * each affected reel is refilled from the new view. FillReelArrays feeds both the explode
 * animations and the refill actions, so both work on the same reels and rows. Subclasses can swap
 * the sound, the per-icon animation or the whole collection step.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.FreeFallSlot;
using BRITEVEX.Machines.Slots.FreeFallSlot.Engine;

namespace BRITEVEX.Machines.Slots.Components.Actions.FreeFall
{
	internal class SlotExplodeAction : BaseAction
	{
		protected readonly FreeFallReelsEngine _engine;

		protected readonly List<Line> WinLines;

		/// <summary>
		/// View before the explosion; used to read the icons that explode and to choose the sound.
		/// </summary>
		protected readonly List<List<int>> OldViewReels;

		/// <summary>
		/// View after the explosion, handed to each refill action.
		/// </summary>
		private readonly List<List<int>> _newViewReels;

		private readonly ISpinConfig _config;

		private readonly IReelSoundModel _sounds;

		private readonly List<int> _wildIcons;

		internal SlotExplodeAction(FreeFallReelsEngine engine, List<Line> winLines, List<List<int>> oldViewReels, List<List<int>> newViewReels, ISpinConfig config, IReelSoundModel sounds, List<int> wildIcons)
		{
			_engine = engine;
			WinLines = winLines;
			OldViewReels = oldViewReels;
			_newViewReels = newViewReels;
			_config = config;
			_sounds = sounds;
			_wildIcons = wildIcons;
		}

		/// <summary>
		/// Returns the smallest non-wild icon id among all distinct winning cells, read as
		/// viewReels[reel][row]. It returns -1 when every winning cell is wild or there are no
		/// cells.
		/// </summary>
		protected int GetMaxIconId(List<Line> winLines, List<List<int>> viewReels)
		{
			int reelCount = _engine.ReelConfig.ReelCount;
			List<int> winIcons = winLines.SelectMany((Line p) => p.IconsIndexes).Distinct().ToList()
				.Select((int p) => viewReels[p % reelCount][p / reelCount]).Except(_wildIcons).ToList();
			if (winIcons.Count <= 0)
			{
				return -1;
			}
			return winIcons.Min();
		}

		protected override AbstractIntervalAction Build()
		{
			SetArray<int>[] setArrays = FillReelArrays();
			List<AbstractIntervalAction> steps = new List<AbstractIntervalAction>();
			List<AbstractIntervalAction> bangActions = CollectBangAnimationActions(_engine, OldViewReels, setArrays);
			if (bangActions.Count > 0)
			{
				SoundPlayerNode explosionSound = GetExplosionSound();
				// Stopping first makes the play start over if the same sound is already playing.
				steps.Add(new StopSoundAction(explosionSound));
				steps.Add(new PlaySoundAction(explosionSound));
				steps.Add(new ParallelInterval(bangActions));
			}
			List<AbstractIntervalAction> refillActions = new List<AbstractIntervalAction>();
			// Only reels with at least one winning cell get a refill, and all refills run together
			// after the explosions.
			for (int i = 0; i < _engine.ReelConfig.ReelCount; i++)
			{
				if (setArrays[i] != null)
				{
					refillActions.Add(new ExplodeReelAction(_engine, i, setArrays[i].Array, _newViewReels, _config, _sounds));
				}
			}
			steps.Add(new ParallelInterval(refillActions));
			if (steps.Count == 0)
			{
				return new EmptyIntervalAction(0f);
			}
			return new SequenceInterval(steps);
		}

		protected virtual SoundPlayerNode GetExplosionSound()
		{
			int maxIconId = GetMaxIconId(WinLines, OldViewReels);
			return ((FreeFallIconModel)_engine.IconModel).GetExplodeSound(maxIconId);
		}

		/// <summary>
		/// Maps each winning cell index to reel = index % ReelCount and row = index / ReelCount;
		/// with 5 reels, cell 12 is reel 2, row 2. Reels without winning cells stay null.
		/// </summary>
		private SetArray<int>[] FillReelArrays()
		{
			SetArray<int>[] reelRows = new SetArray<int>[_engine.ReelConfig.ReelCount];
			foreach (Line winLine in WinLines)
			{
				foreach (int iconsIndex in winLine.IconsIndexes)
				{
					int reel = iconsIndex % _engine.ReelConfig.ReelCount;
					int row = iconsIndex / _engine.ReelConfig.ReelCount;
					if (reelRows[reel] == null)
					{
						reelRows[reel] = new SetArray<int>();
					}
					reelRows[reel].Add(row);
				}
			}
			return reelRows;
		}

		protected virtual List<AbstractIntervalAction> CollectBangAnimationActions(FreeFallReelsEngine engine, List<List<int>> oldViewReels, SetArray<int>[] reels)
		{
			List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();
			for (int i = 0; i < engine.ReelConfig.ReelCount; i++)
			{
				// j indexes the reel's collection of exploding rows, not the row number itself.
				// The null check skips reels with no wins.
				for (int j = 0; reels[i] != null && j < reels[i].Array.Length; j++)
				{
					actions.Add(GetExplodeIconAction(oldViewReels, reels, i, j));
				}
			}
			return actions;
		}

		protected virtual AbstractIntervalAction GetExplodeIconAction(List<List<int>> viewReels, SetArray<int>[] reels, int reel, int lineIdx)
		{
			// Uses the animation named anim1; override to change it.
			return new ExplodeIconAction(_engine, viewReels, reels, reel, lineIdx, "anim1");
		}
	}
}
