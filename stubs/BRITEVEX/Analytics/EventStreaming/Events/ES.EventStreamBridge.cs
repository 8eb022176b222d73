// Stand-in for the framework's event-stream events (BRITEVEX.Analytics.EventStreaming.Events.ES), continued: the
// events 018 relays from the bus: machine feature tracking, client metrics, SlotoBucks payment funnel, Stories cut-scenes.
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent MachineFeatureTrackingEvent(string machineFeatureName, string machineId, string data) =>
            Event(nameof(MachineFeatureTrackingEvent), ("machineFeatureName", machineFeatureName), ("machineId", machineId), ("data", data));

        public static EventStreamEvent DynamicClientMetricEvent(string type, string key, string value, string dynamicData) =>
            Event(nameof(DynamicClientMetricEvent), ("type", type), ("key", key), ("value", value), ("dynamicData", dynamicData));

        public static EventStreamEvent SlotobucksPaymentStartedEvent(string category, string paymentType, string mobileProductName, string cost) =>
            Event(nameof(SlotobucksPaymentStartedEvent), ("category", category), ("paymentType", paymentType),
                ("mobileProductName", mobileProductName), ("cost", cost));

        public static EventStreamEvent SlotobucksPaymentSuccessEvent(string category, string paymentType, string mobileProductName,
            string transactionId, string cost, string duration) =>
            Event(nameof(SlotobucksPaymentSuccessEvent), ("category", category), ("paymentType", paymentType),
                ("mobileProductName", mobileProductName), ("transactionId", transactionId), ("cost", cost), ("duration", duration));

        public static EventStreamEvent SlotobucksPaymentFailedEvent(string category, string paymentType, string mobileProductName,
            string transactionId, string cost, string paymentError, string duration) =>
            Event(nameof(SlotobucksPaymentFailedEvent), ("category", category), ("paymentType", paymentType),
                ("mobileProductName", mobileProductName), ("transactionId", transactionId), ("cost", cost), ("paymentError", paymentError),
                ("duration", duration));

        public static EventStreamEvent InfoPageSlotoBucksWasOpenedEvent(string category, string openedFrom) =>
            Event(nameof(InfoPageSlotoBucksWasOpenedEvent), ("category", category), ("openedFrom", openedFrom));

        public static EventStreamEvent InfoPageSlotoBucksWasClosedEvent(string category, string openedFrom, string duration) =>
            Event(nameof(InfoPageSlotoBucksWasClosedEvent), ("category", category), ("openedFrom", openedFrom), ("duration", duration));

        public static EventStreamEvent ConfirmPopupSlotoBucksWasOpenedEvent(string category) =>
            Event(nameof(ConfirmPopupSlotoBucksWasOpenedEvent), ("category", category));

        public static EventStreamEvent UserMadeChoiceOnConfirmPopupSlotoBucksEvent(string category, string choice, string duration) =>
            Event(nameof(UserMadeChoiceOnConfirmPopupSlotoBucksEvent), ("category", category), ("choice", choice), ("duration", duration));

        public static EventStreamEvent SlotoBucksPaymentErrorTransactionFailedEvent(string category) =>
            Event(nameof(SlotoBucksPaymentErrorTransactionFailedEvent), ("category", category));

        public static EventStreamEvent SlotoBucksPaymentErrorFeatureDisabledEvent(string category) =>
            Event(nameof(SlotoBucksPaymentErrorFeatureDisabledEvent), ("category", category));

        public static EventStreamEvent SlotoBucksPaymentErrorLowBalanceEvent(string category) =>
            Event(nameof(SlotoBucksPaymentErrorLowBalanceEvent), ("category", category));

        public static EventStreamEvent CutSceneLoadedEvent(string category, string time, string type, string stepId, string machineId,
            string groupType, string chapterIndex) =>
            Event(nameof(CutSceneLoadedEvent), ("category", category), ("time", time), ("type", type), ("stepId", stepId),
                ("machineId", machineId), ("groupType", groupType), ("chapterIndex", chapterIndex));

        public static EventStreamEvent CutSceneViewingEvent(string category, string time, string type, string stepId, string machineId,
            string groupType, string chapterIndex) =>
            Event(nameof(CutSceneViewingEvent), ("category", category), ("time", time), ("type", type), ("stepId", stepId),
                ("machineId", machineId), ("groupType", groupType), ("chapterIndex", chapterIndex));

        public static EventStreamEvent CutSceneSelectionEvent(string category, string selectedChoice, string totalChoices, string stepId,
            string machineId, string groupType, string chapterIndex) =>
            Event(nameof(CutSceneSelectionEvent), ("category", category), ("selectedChoice", selectedChoice), ("totalChoices", totalChoices),
                ("stepId", stepId), ("machineId", machineId), ("groupType", groupType), ("chapterIndex", chapterIndex));
    }
}
