/*
 * Contract for mapping a count to a plural category, returning false when no rule covers the
 * current language.
 */
using BRITEVEX.Localization.API.PluralText;

namespace BRITEVEX.Localization.PluralText
{
	public interface IPluralCategoryResolver
	{
		bool TryResolve(double count, out PluralCategory pluralCategory);
	}
}
