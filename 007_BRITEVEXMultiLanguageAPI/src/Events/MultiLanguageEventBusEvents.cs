/*
 * String constants name the event bus events for showing the language selector and changing the
 * client language.
 */
namespace BRITEVEX.MultiLanguage.API.Events
{
    public static class MultiLanguageEventBusEvents
    {

        public const string ShowLanguageSelector = "ShowLanguageSelector";

        public const string ChangeClientLanguage = "ChangeClientLanguage";
    }

}
