/*
 * Defines string names for two event-bus topics and four notification events. Both classes are
 * internal, so these constants are visible only inside this assembly.
 */
namespace BRITEVEX.Machine.SSFF.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMEventStreamBridgeTopic = "SM.EventStreamBridge"; // topic of SM.EventStreamBridge
        /// <summary>
        /// The value is the same string as this code's namespace.
        /// </summary>
        public const string SMMachineSSFFTopic = "BRITEVEX.Machine.SSFF";
    }

    internal static class EventBusContractsEvents
    {
        public const string DynamicClientTimerTrackingEventNotification = "DynamicClientTimerTrackingEvent";
        public const string MachineReadyForSpinNotification = "MachineReadyForSpin";
        public const string MachineInitializeErrorNotification = "MachineInitializeError";
        public const string ExceptionDuringMachinePreloadNotification = "ExceptionDuringMachinePreload";
    }
}
