/*
 * Data holder for profile, supported, preferred and current language strings, plus a
 * forced-language flag.
 */
namespace BRITEVEX.MultiLanguage.Model
{
    public class SelectedLanguagePackDto
    {
        public string profileLanguage;
        public string supportedLanguages;
        public string preferredLanguages;
        public string currentLanguage;
        public bool isLanguageForced;
    }
}
