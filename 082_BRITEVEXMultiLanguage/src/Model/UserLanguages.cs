/*
 * The user's current language together with the languages offered for selection.
 */
namespace BRITEVEX.MultiLanguage.Model
{
    public class UserLanguages
    {
        public Language CurrentLanguage;
        public Language[] AvailableLanguages;
    }
}
