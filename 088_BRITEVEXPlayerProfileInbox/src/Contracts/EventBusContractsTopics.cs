/*
 * Event-bus topic names held as constants; every value is a dotted string that starts with the
 * same first segment.
 */
namespace BRITEVEX.PlayerProfile.Inbox.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMMfeSlotTopic = "BRITEVEX.MfeSlot";
        public const string SMSecondCurrencyTopic = "BRITEVEX.SecondCurrency";
        public const string SMPlayerProfileTopic = "BRITEVEX.PlayerProfile";
    }
}
