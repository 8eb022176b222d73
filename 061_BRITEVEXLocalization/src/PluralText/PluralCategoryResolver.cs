/*
 * Picks the plural rule for the app's main language and asks it for the category of a count. The
 * language is read on every call, so a change to MainLanguage applies to the next resolve.
 */
using System;
using System.Linq;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Localization.PluralText.CardinalRules;
using BRITEVEX.Localization.API.PluralText;
using XLog;

namespace BRITEVEX.Localization.PluralText
{
	/// <summary>
	/// Resolves plural category of a number by the plural rule of the main language.
	/// </summary>
	public class PluralCategoryResolver : IPluralCategoryResolver
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("PluralCategoryResolver");

		private readonly IGlobalAppParams _globalAppParams;
		/// <summary>
		/// All registered rules, in the order the container supplies them.
		/// </summary>
		private readonly IPluralRule[] _pluralRules;

		public PluralCategoryResolver(IGlobalAppParams globalAppParams, IPluralRule[] pluralRules)
		{
			_globalAppParams = globalAppParams;
			_pluralRules = pluralRules;
		}

		public bool TryResolve(double count, out PluralCategory pluralCategory)
		{
			return TryResolveInternal(count, Language, out pluralCategory);
		}

		private bool TryResolveInternal(double count, string language, out PluralCategory pluralCategory)
		{
			IPluralRule pluralRule = GetPluralRule(language);
			// With no matching rule the out value is Default and false is returned;
			// PluralTextResolver turns that false into an AppException.
			if (pluralRule == null)
			{
				Log.Warn("Plural rule for '" + Language + "' language is not found.");
				pluralCategory = PluralCategory.Default;
				return false;
			}

			pluralCategory = pluralRule.GetPluralCategory(count);
			return true;
		}

		private string Language => _globalAppParams.MainLanguage;

		private IPluralRule GetPluralRule(string language)
		{
			// The first match wins, so list order decides between rules if a code appeared twice.
			// string[] Contains compares exactly and is case-sensitive, so "en-US" or "EN" finds
			// no rule.
			IPluralRule pluralRule = _pluralRules.FirstOrDefault(d => d.Languages.Contains(language));
			return pluralRule;
		}
	}
}
