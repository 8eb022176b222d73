/*
 * Event and topic names for the module's event bus contracts; the MultiLanguage topic string
 * matches the topic that MultiLanguageCommandsBinder binds under.
 */
namespace BRITEVEX.Multilanguage.Contracts
{
    internal static class EventBusContractsEvents
    {
        public const string SaveUserLanguageNotification = "SaveUserLanguage";
        public const string FaceliftArenaInitializedNotification = "FaceliftArenaInitialized";
    }

    internal static class EventBusContractsTopics
    {
        public const string SMMultiLanguageTopic = "BRITEVEX.MultiLanguage";
        public const string SMArenaTopic = "BRITEVEX.Arena";
    }
}
