/*
 * Both classes lack an access modifier and are therefore internal; they hold an event bus topic
 * and an event name.
 */
namespace BRITEVEX.SlotoCards.Contracts
{
    static class EventBusContractsTopics
    {
        public const string SMSlotoCardsTopic = "BRITEVEX.SlotoCards";
    }

    static class EventBusContractsEvents
    {
        public const string SlotoCardsChoosePackageNotification = "SlotoCardsChoosePackage";
    }
}
