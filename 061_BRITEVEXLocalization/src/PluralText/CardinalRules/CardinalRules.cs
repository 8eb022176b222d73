/*
 * Plural rules map a count to a PluralCategory and list the language codes they serve;
 * PluralCategoryResolver uses the first rule whose list holds the main language. All comparisons
 * go through IsEqual rather than ==.
 */
using SF.Common.Utils;
using BRITEVEX.Localization.API.PluralText;

namespace BRITEVEX.Localization.PluralText.CardinalRules
{
	#region Interface

	public interface IPluralRule
	{
		string[] Languages { get; }

		PluralCategory GetPluralCategory(double target);
	}

	#endregion

	#region Subclasses

	public class EnglishPluralRule : IPluralRule
	{
		/// <summary>
		/// A new array is built on every read; codes are matched exactly as written.
		/// </summary>
		public string[] Languages => new string[]
		{
			"en", "es", "ast", "ca", "de", "et", "fi", "fy", "gl", "ia", "io", "it", "ji", "lij", "nl", "pt_PT", "sc",
			"scn", "sv", "sw", "ur", "yi"
		};

		/// <summary>
		/// Only 1 gives One; 0, 2 and 1.5 all give Default.
		/// </summary>
		public PluralCategory GetPluralCategory(double target)
		{
			if (target.IsEqual(1))
			{
				return PluralCategory.One;
			}

			return PluralCategory.Default;
		}
	}


	public class RomaniaPluralRule : IPluralRule
	{
		public string[] Languages => new string[]
		{
			"mo", "ro"
		};

		public PluralCategory GetPluralCategory(double target)
		{
			// The remainder keeps the fraction, so 101 gives 1 and 120 gives 20.
			double trc100 = target % 100;
			// Exactly 1 is tested first, so it is One even though its remainder 1 would also match
			// Few.
			if (target.IsEqual(1))
			{
				return PluralCategory.One;
			}

			// Few covers 0 and any count whose last two digits are 1 to 19, for example 2, 19, 101
			// and 119; counts such as 20, 100 and 120 fall through to Default.
			if (target.IsEqual(0) || trc100.IsEqual(1) || trc100.IsEqual(2) || trc100.IsEqual(3) || trc100.IsEqual(4) || trc100.IsEqual(5)
				|| trc100.IsEqual(6) || trc100.IsEqual(7) || trc100.IsEqual(8) || trc100.IsEqual(9) || trc100.IsEqual(10)
				|| trc100.IsEqual(11) || trc100.IsEqual(12) || trc100.IsEqual(13) || trc100.IsEqual(14)
				|| trc100.IsEqual(15) || trc100.IsEqual(16) || trc100.IsEqual(17) || trc100.IsEqual(18)
				|| trc100.IsEqual(19))
			{
				return PluralCategory.Few;
			}

			return PluralCategory.Default;
		}

	}


	public class RussianPluralRule : IPluralRule
	{
		public string[] Languages => new string[]
		{
			"ru", "uk"
		};

		public PluralCategory GetPluralCategory(double target)
		{
			// Worked cases: 21 is One (21 ends in 1 but not 11); 11 is Many through its trc100
			// check; 22 is Few; 12 and 25 are Many; 1.5 matches nothing and is Default.
			double trc10 = target % 10;
			double trc100 = target % 100;

			if (trc10.IsEqual(1) && !trc100.IsEqual(11))
			{
				return PluralCategory.One;
			}

			if (trc10.IsEqual(2) || trc10.IsEqual(3) || trc10.IsEqual(4))
			{
				if (!trc100.IsEqual(12) && !trc100.IsEqual(13) && !trc100.IsEqual(14))
				{
					return PluralCategory.Few;
				}
			}

			if (trc10.IsEqual(0) || trc10.IsEqual(5) || trc10.IsEqual(6) || trc10.IsEqual(7) || trc10.IsEqual(8)
				|| trc10.IsEqual(9) || trc100.IsEqual(11) || trc100.IsEqual(12) || trc100.IsEqual(13)
				|| trc100.IsEqual(14))
			{
				return PluralCategory.Many;
			}

			return PluralCategory.Default;
		}

	}


	public class TaiwanPluralRule : IPluralRule
	{
		public string[] Languages => new string[]
		{
			"zh-tw", "jp", "bm", "bo", "dz", "id", "ig", "ii", "in", "ja", "jbo", "jv", "jw", "kde", "kea", "km",
			"ko", "lkt", "lo", "ms", "my", "nqo", "osa", "root", "sah", "ses", "sg", "su", "th", "to", "vi", "wo", "yo",
			"yue", "zh"
		};

		/// <summary>
		/// Every count gives Default, whatever its value.
		/// </summary>
		public PluralCategory GetPluralCategory(double target)
		{
			return PluralCategory.Default;
		}
	}

	#endregion
}
