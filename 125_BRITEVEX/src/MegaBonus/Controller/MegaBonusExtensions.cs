/*
 * Helpers for showing mega bonus values and multipliers.
 */
using System.Linq;
using BRITEVEX.Bonuses.API.Models.MegaBonus;
using BRITEVEX.TextResources;

namespace BRITEVEX.MegaBonus.Controller
{
	internal static class MegaBonusExtensions
	{
		/// <summary>
		/// In real mode this returns totalMaxMegaBonusValue directly. Otherwise it returns the
		/// largest segment value, or 0 when segments is null or empty. For example, segments {250,
		/// 400, 5000} give 5000.
		/// </summary>
		public static double MaxValue(this MegaBonusValuesResponse @this, bool isRealValue)
		{
			if (isRealValue)
				return @this.totalMaxMegaBonusValue;

			return @this?.segments != null && @this.segments.Count > 0 ? 
				@this.segments.Values.Max() : 0;
		}

		/// <summary>
		/// 2 and 3 map to dedicated text resources. Any other value is Letter_X followed by the
		/// number, for example 5 gives Letter_X + "5".
		/// </summary>
		public static string GetMultiplierText(int multiplier)
		{
			switch (multiplier)
			{
				case 2:
					return AppResources.Double;
				case 3:
					return AppResources.Triple;
				default:
					return AppResources.Letter_X + multiplier;
			}
		}
	}
}
