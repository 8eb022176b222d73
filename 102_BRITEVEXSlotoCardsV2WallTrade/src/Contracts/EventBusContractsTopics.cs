/*
 * Names the event bus topic for this card feature as a string constant.
 */
namespace BRITEVEX.SlotoCardsV2.WallTrade.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMSlotoCardsV2Topic = "BRITEVEX.SlotoCardsV2";
    }
}
