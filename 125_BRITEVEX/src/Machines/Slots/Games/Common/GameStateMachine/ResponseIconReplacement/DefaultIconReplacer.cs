/*
 * Replaces icons at fixed positions listed in ReplaceIconInfo entries while scanning every cell of
 * the context's view reels. An entry applies only when its FromIcon matches the cell, its game
 * field is allowed, and its reel and line equal the cell's position.
 */
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IconReplacement;

namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement
{
	public class DefaultIconReplacer : IIconReplacer
	{
		private readonly ReplaceIconInfo[] _icons;
		private readonly int[] _allowedGameFields;

		public DefaultIconReplacer(ReplaceIconInfo[] icons, int[] allowedGameFields)
		{
			_icons = icons;
			_allowedGameFields = allowedGameFields;
		}

		public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
		{
			bool hasReplaces = false;
			for (int reelIndex = 0; reelIndex < iconReplaceContext.ViewReels.Count; reelIndex++)
			{
				for (int lineIndex = 0; lineIndex < iconReplaceContext.ViewReels[reelIndex].Count; lineIndex++)
				{
					// Only the first entry with a matching FromIcon is checked, so if several
					// entries share a FromIcon, the entries for other cells with that icon are
					// never reached.
					var icon = _icons.FirstOrDefault(a => a.FromIcon == iconReplaceContext.ViewReels[reelIndex][lineIndex]);
					if (icon != null && _allowedGameFields.Contains(icon.GameFieldIndex) &&
					    icon.ReelIndex == reelIndex && icon.LineIndex == lineIndex)
					{
						iconReplaceContext.ViewReels[reelIndex][lineIndex] = icon.ToIcon;
						hasReplaces = true;
					}
				}
			}
		    return hasReplaces;
		}
	}
}
