/*
 * Fluent builder that collects one text per plural category through named or category-keyed
 * setters, each returning the builder, with Build yielding the storage.
 */
namespace BRITEVEX.Localization.API.PluralText
{
	public interface IPluralTextStorageBuilder
	{
		IPluralTextStorageBuilder WithZeroText(string text);
		IPluralTextStorageBuilder WithOneText(string text);
		IPluralTextStorageBuilder WithTwoText(string text);
		IPluralTextStorageBuilder WithFewText(string text);
		IPluralTextStorageBuilder WithManyText(string text);
		IPluralTextStorageBuilder WithOtherText(string text);
		IPluralTextStorageBuilder WithText(PluralCategory category, string text);
		IPluralTextStorage Build();
	}
}
