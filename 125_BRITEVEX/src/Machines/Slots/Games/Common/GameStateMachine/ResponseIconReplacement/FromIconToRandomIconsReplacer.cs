/*
 * Swaps each configured icon on the view reels for one picked at random from its own candidate
 * list, in a single pass over every cell.
 */
using System;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement
{
	internal class FromIconToRandomIconsReplacer : IIconReplacer
	{
		private readonly Dictionary<int, int[]> _replaceIcons;
	    private readonly Random _random;

		public FromIconToRandomIconsReplacer(Dictionary<int, int[]> replaceIcons)
		{
			_replaceIcons = replaceIcons;
			// One Random per replacer, so repeated calls continue a single sequence.
			_random = new Random();
		}

		public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            bool hasReplaces = false;
            for (int reel = 0; reel < iconReplaceContext.ViewReels.Count; reel++)
            {
                for (int i = 0; i < iconReplaceContext.ViewReels[reel].Count; i++)
                {
                    if (_replaceIcons.ContainsKey(iconReplaceContext.ViewReels[reel][i]))
                    {
 				        int icon = iconReplaceContext.ViewReels[reel][i];
 				        // Random.Next excludes its upper bound, so any index of the candidate
 				        // array can be picked; each candidate array must be non-empty. A written
 				        // candidate is not tested again in the same pass.
 				        iconReplaceContext.ViewReels[reel][i] = _replaceIcons[icon][_random.Next(0, _replaceIcons[icon].Length)];
        				hasReplaces = true;
                   }
                }
            }
		    return hasReplaces;
		}
	}
}
