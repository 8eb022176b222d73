namespace EventStreamBridge.Contracts
{
    /// <summary>
    /// Topic strings must match the publishers exactly; an event is delivered only when both topic
    /// and event name match.
    /// </summary>
    internal static class EventBusContractsTopics
    {
        public const string SMEventStreamBridgeTopic = "SM.EventStreamBridge";
        public const string SMSlotoBucksTopic = "SM.SlotoBucks";
        public const string SMStoriesTopic = "SM.Stories";
        public const string SMMachineSSFFTopic = "SM.Machine.SSFF";
        public const string SMSharedMachinesTopic = "SM.Shared.Machines";
        public const string SMMachinesTopic = "SM.Machines";
        public const string SMSocialLiftTopic = "SM.SocialLift";
    }
}
