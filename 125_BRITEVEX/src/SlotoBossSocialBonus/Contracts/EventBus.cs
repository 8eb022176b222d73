/*
 * Event bus names: topics for social bonus, social lift and chips, and notifications for prize
 * pool data, bonus finish and user item selection.
 */
namespace BRITEVEX.SlotoBossSocialBonus.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMSocialBonusTopic = "BRITEVEX.SocialBonus";
        public const string SMSocialLiftTopic = "BRITEVEX.SocialLift";
        public const string SMChipsTopic = "BRITEVEX.Chips";
    }

    internal static class EventBusContractsEvents
    {
        public const string GetPrizePoolDataNotification = "GetPrizePoolData";
        public const string SocialBonusFinishNotification = "SocialBonusFinish";
        public const string UserSelectedItemNotification = "UserSelectedItem";
    }
}
