namespace BRITEVEX.SocialBonus.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMSocialBonusTopic = "SM.SocialBonus";
        public const string SMSocialLiftTopic = "SM.SocialLift";
    }
}
