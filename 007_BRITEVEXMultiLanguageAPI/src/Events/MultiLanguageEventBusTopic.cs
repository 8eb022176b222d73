/*
 * One string constant holds the multi-language event bus topic name.
 */
namespace BRITEVEX.MultiLanguage.API.Events
{
    public class MultiLanguageEventBusTopic
    {
        public const string MultiLanguage = "BRITEVEX.MultiLanguage";
    }
}
