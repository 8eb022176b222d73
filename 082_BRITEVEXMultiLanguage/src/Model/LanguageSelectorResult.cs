/*
 * Outcome of the language selector: either closed or language changed.
 */
namespace BRITEVEX.MultiLanguage.Model
{
    public enum LanguageSelectorResult
    {
        Closed,
        LanguageChanged
    }
}
