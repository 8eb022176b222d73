/*
 * Reports whether a container has a bitmap text node for each plural category, returning false at
 * the first missing id.
 */
using Monosyne.Scene.V3;
using System;

namespace BRITEVEX.Localization.API.PluralText.Extensions
{
	public static class PluralTextExtensions
	{
		public static bool IsHasAllPluralText(this ContainerNode node,string pattern)
		{
			var pluralCategoryAll = Enum.GetValues(typeof(PluralCategory));
			foreach (PluralCategory c in pluralCategoryAll)
			{
				// Pattern "txt_{0}" with Few gives "txt_few".
				var name = string.Format(pattern, c.ToString().ToLowerInvariant());
				if (node.FindById<BitmapTextNode>(name) == null)
				{
					return false;
				}
			}
			return true;
		}
	}
}
