/*
 * Names the event-bus topics that subscriptions pair with a notification name; the controllers
 * here use the payment topic and the stories topic, and each value must equal the topic string its
 * publisher uses.
 */
namespace EventStreamBridge.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMEventStreamBridgeTopic = "SM.EventStreamBridge";
        public const string SMSlotoBucksTopic = "BRITEVEX.SlotoBucks";
        public const string SMStoriesTopic = "BRITEVEX.Stories";
        public const string SMMachineSSFFTopic = "BRITEVEX.Machine.SSFF";
        public const string SMSharedMachinesTopic = "BRITEVEX.Shared.Machines";
        public const string SMMachinesTopic = "BRITEVEX.Machines";
        public const string SMSocialLiftTopic = "BRITEVEX.SocialLift";
    }
}
