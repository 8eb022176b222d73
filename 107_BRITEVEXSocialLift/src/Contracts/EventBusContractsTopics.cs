/*
 * Event bus topic strings for the social lift, machines, social bonus and slot snakes, each
 * starting with "BRITEVEX."; the class is internal, so only this assembly sees them.
 */
namespace BRITEVEX.SocialLift.Contracts
{
    // ReSharper disable once InconsistentNaming
    internal static class EventBusContractsTopics
    {
        public const string SMSocialLiftTopic = "BRITEVEX.SocialLift";
        public const string SMMachinesTopic = "BRITEVEX.Machines";
        public const string SMSocialBonusTopic = "BRITEVEX.SocialBonus";
        public const string SMSlotSnakesTopic = "BRITEVEX.SlotSnakes";
    }
}
