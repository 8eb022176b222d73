namespace BRITEVEX.MultiLanguage.API.Resolver
{
    /// <summary>
    /// Implementations return a two-letter ISO 639-1 code, such as "en" or "de".
    /// </summary>
    public interface IIsoStandardLanguageResolver
    {
        /// <summary>
        /// ISO 639-1 Language Codes
        /// https://www.w3.org/WAI/ER/IG/ert/iso639.htm
        /// </summary>
        string Language { get; }
    }
}
