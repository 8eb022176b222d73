/*
 * For every configured game field that will be active, runs a win line removal command over the
 * view reels with the target icon ids and a fresh Random, and reports a replacement.
 */
using System;
using BRITEVEX.Machines.Slots.Games.Common.Commands;

namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement
{
	public class NoWinLinesIconReplacer : IIconReplacer
	{
		private readonly int[] _targetIconIds;
		private readonly int[] _willBeActiveGameFieldIndexes;

		public NoWinLinesIconReplacer(int[] targetIconIds, int[] willBeActiveGameFieldIndexes) {
			_targetIconIds = targetIconIds;
			_willBeActiveGameFieldIndexes = willBeActiveGameFieldIndexes;
		}

		public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
		{
            bool hasReplaces = false;
			foreach (var fieldIndex in _willBeActiveGameFieldIndexes)
			{
				if (iconReplaceContext.EngineSwitcher.WillBeActiveGameField(fieldIndex, iconReplaceContext.SpinResponse))
				{
					// With several active fields the command runs once per field on the same
					// reels.
					new KillWinLinesOnViewReelsCommand(iconReplaceContext.ViewReels, _targetIconIds, new Random(),
						3).Execute();
					hasReplaces = true;
				}
			}
		    return hasReplaces;
		}
	}
}
