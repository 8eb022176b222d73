/*
 * String names for the event-bus topic and for the free and premium lotto bonus notification
 * events.
 */
namespace BRITEVEX.LottoBonus.Contracts
{
    internal static class EventBusContractsEvents
    {
        public const string PlayLottoBonusFreeNotification = "PlayLottoBonusFree";
        public const string PlayLottoBonusPremiumNotification = "PlayLottoBonusPremium";
    }

    internal static class EventBusContractsTopics
    {
        public const string SMLottoBonusTopic = "BRITEVEX.LottoBonus";
    }
}
