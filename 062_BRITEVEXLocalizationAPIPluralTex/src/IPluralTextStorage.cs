/*
 * Gives the text stored for a given plural category.
 */
namespace BRITEVEX.Localization.API.PluralText
{
	public interface IPluralTextStorage
	{
		string GetText(PluralCategory category);
	}
}
