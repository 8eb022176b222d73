/*
 * Event bus topic names for the social bonus and social lift channels.
 */
namespace BRITEVEX.SocialBonus.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMSocialBonusTopic = "BRITEVEX.SocialBonus";
        public const string SMSocialLiftTopic = "BRITEVEX.SocialLift";
    }
}
