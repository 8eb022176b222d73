/*
 * Keeps sticky positions across spins: a restored icon index seen for the first time is only
 * recorded, and on later calls where it is still restored its cell gets a random icon from the
 * change list. A null or empty restored list clears the record.
 */
using System;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement
{
	public class StickedWildByRestoredIndexesReplacer : IIconReplacer
	{
		private readonly int[] _changeIcons;
		private readonly Random _random;
	    private readonly List<int> _replacementData;

		public StickedWildByRestoredIndexesReplacer(int[] changeIcons)
		{
			_changeIcons = changeIcons;
			_random = new Random();
            _replacementData = new List<int>();
		}

		public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
		{
			bool hasReplaces = false;
			var spinResponse = iconReplaceContext.SpinResponse;
			var reelsCount = spinResponse.ViewReels.Count;
			if (spinResponse.RestoredIconsIndexes == null || spinResponse.RestoredIconsIndexes.Length == 0)
			{
                _replacementData.Clear();
				return false;
			}
			foreach (var restoreIndexes in spinResponse.RestoredIconsIndexes)
			{
			    var doubleIndex = Convert.ToInt32(restoreIndexes);
			    if (!_replacementData.Contains(doubleIndex))
			    {
                    _replacementData.Add(doubleIndex);
			        continue;
			    }
				// The index is row-major with the response's reel count as width: with 5 reels,
				// index 7 is column 2, row 1.
				int column = doubleIndex % reelsCount;
				int row = doubleIndex / reelsCount;
				iconReplaceContext.ViewReels[column][row] = _changeIcons[_random.Next(0, _changeIcons.Length)];
			    hasReplaces = true;
			}
		    return hasReplaces;
		}
	}
}
