namespace BRITEVEX.Localization.API.PluralText
{
	public enum PluralCategory
	{
		/// <summary>
		/// Other comes first, so it is the default value.
		/// </summary>
		Other,
		Zero,
		One,
		Two,
		Few,
		Many
	}
}
