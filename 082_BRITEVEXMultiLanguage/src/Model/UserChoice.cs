namespace BRITEVEX.MultiLanguage.Model
{
    /// <summary>
    /// Immutable result of the language selector: what the user did, and the chosen language, which
    /// may be null.
    /// </summary>
    public class UserChoice
    {
        public readonly LanguageSelectorResult UserAction;

        public readonly Language Language;

        public UserChoice(LanguageSelectorResult userAction, Language language)
        {
            UserAction = userAction;
            Language = language;
        }
    }
}
