/*
 * Names the event-bus notifications as string constants; the controllers pass one of these
 * together with a topic from EventBusContractsTopics when they subscribe, so each value has to
 * equal the name its publisher uses. Because the class is internal and the members are const,
 * every use sits in this assembly and takes the value at compile time.
 */
namespace EventStreamBridge.Contracts
{
    internal static class EventBusContractsEvents
    {
        /// <summary>
        /// Name for the machine feature tracking notification, whose request payload is
        /// EventStreamMachineTrackingEventDto in the command shown above.
        /// </summary>
        public const string MachineTrackingEventStreamEventNotification = "MachineTrackingEventStreamEvent";

        /// <summary>
        /// Payment, info page and confirm popup names; the payment controller subscribes to all ten
        /// under the payment topic, four of them (popup opened and the three payment errors) with
        /// no payload.
        /// </summary>
        public const string SlotoBucksPaymentStartedNotification = "SlotoBucksPaymentStarted";
        public const string SlotoBucksPaymentSuccessNotification = "SlotoBucksPaymentSuccess";
        public const string SlotoBucksPaymentFailedNotification = "SlotoBucksPaymentFailed";
        public const string SlotoBucksInfoPageOpenedNotification = "SlotoBucksInfoPageOpened";
        public const string SlotoBucksInfoPageClosedNotification = "SlotoBucksInfoPageClosed";
        public const string UserMadeChoiceOnSlotoBucksConfirmPopupNotification = "UserMadeChoiceOnSlotoBucksConfirmPopup";
        public const string ConfirmSlotoBucksPopupWasOpenedNotification = "ConfirmSlotoBucksPopupWasOpened";
        public const string SlotoBucksPaymentErrorLowBalanceNotification = "SlotoBucksPaymentErrorLowBalance";
        public const string SlotoBucksPaymentErrorFeatureDisabledNotification = "SlotoBucksPaymentErrorFeatureDisabled";
        public const string SlotoBucksPaymentErrorTransactionFailedNotification = "SlotoBucksPaymentErrorTransactionFailed";

        /// <summary>
        /// Cut-scene names, each subscribed by the stories controller under the stories topic with
        /// its own payload type: StoriesCutSceneLoaded, StoriesCutSceneViewing and
        /// StoriesCutSceneSelection.
        /// </summary>
        public const string StoriesCutSceneLoadedNotification = "StoriesCutSceneLoaded";
        public const string StoriesCutSceneViewingNotification = "StoriesCutSceneViewing";
        public const string StoriesCutSceneSelectionNotification = "StoriesCutSceneSelection";

        /// <summary>
        /// Names for the counter, timer and accumulator tracking notifications; the Dynamic DTOs in
        /// this namespace carry the same key, value and tagged-entry layout for each.
        /// </summary>
        public const string DynamicClientCounterTrackingEventNotification = "DynamicClientCounterTrackingEvent";
        public const string DynamicClientTimerTrackingEventNotification = "DynamicClientTimerTrackingEvent";
        public const string DynamicClientAccumulatorTrackingEventNotification = "DynamicClientAccumulatorTrackingEvent";

        /// <summary>
        /// Machine lifecycle names covering readiness, initialize and preload errors, resource
        /// download, update and readiness, start-game and spin requests, responses and failures,
        /// and launch; several have a matching Params type holding one MachineId.
        /// </summary>
        public const string MachineReadyForSpinNotification = "MachineReadyForSpin";
        public const string MachineInitializeErrorNotification = "MachineInitializeError";
        public const string ExceptionDuringMachinePreloadNotification = "ExceptionDuringMachinePreload";
        public const string SlotGameResourceDownloadErrorNotification = "SlotGameResourceDownloadError";
        public const string StartGameRequestIsAboutToBeSentNotification = "StartGameRequestIsAboutToBeSent";
        public const string StartGameResponseReceivedNotification = "StartGameResponseReceived";
        public const string StartGameRequestFailedNotification = "StartGameRequestFailed";
        public const string SpinRequestIsAboutToBeSentNotification = "SpinRequestIsAboutToBeSent";
        public const string SpinResponseReceivedNotification = "SpinResponseReceived";
        public const string SpinRequestFailedNotification = "SpinRequestFailed";
        public const string SpinFailedNotification = "SpinFailed";
        public const string PrecogErrorNotification = "PrecogError";
        public const string SlotGameLaunchedNotification = "SlotGameLaunched";
        public const string SlotGameResourceDownloadStartedNotification = "SlotGameResourceDownloadStarted";
        public const string SlotGameResourceDownloadCancelledNotification = "SlotGameResourceDownloadCancelled";
        public const string SlotGameResourceUpdateStartedNotification = "SlotGameResourceUpdateStarted";
        public const string SlotGameResourceReadyNotification = "SlotGameResourceReady";
    }
}
