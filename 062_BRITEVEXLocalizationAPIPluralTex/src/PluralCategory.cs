namespace BRITEVEX.Localization.API.PluralText
{
	public enum PluralCategory
	{
		/// <summary>
		/// Default comes first, so it is the default value.
		/// </summary>
		Default,
		Zero,
		One,
		Two,
		Few,
		Many
	}
}
