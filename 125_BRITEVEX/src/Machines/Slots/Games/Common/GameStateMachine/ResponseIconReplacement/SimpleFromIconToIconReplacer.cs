/*
 * Maps icons one-to-one through a dictionary, replacing every cell whose icon is a key.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement
{
	public class SimpleFromIconToIconReplacer : IIconReplacer
	{
		private readonly Dictionary<int, int> _replaceIcons;

		public SimpleFromIconToIconReplacer(Dictionary<int, int> replaceIcons)
		{
			_replaceIcons = replaceIcons;
		}

		public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            bool hasReplaces = false;
            for (int i = 0; i < iconReplaceContext.ViewReels.Count; i++)
            {
                for (int j = 0; j < iconReplaceContext.ViewReels[i].Count; j++)
                {
                    if (_replaceIcons.ContainsKey(iconReplaceContext.ViewReels[i][j]))
                    {
                        // Each cell is mapped once per call, so chains are not followed: with {1:
                        // 2, 2: 3}, icon 1 becomes 2, not 3.
                        iconReplaceContext.ViewReels[i][j] = _replaceIcons[iconReplaceContext.ViewReels[i][j]];
                        hasReplaces = true;
                    }
                }
            }
		    return hasReplaces;
		}
	}
}
