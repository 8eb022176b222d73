/*
 * String constants that name event-bus events and topics for the machines code: icon watermark
 * landing, animation start and show or hide, the start-game and spin request stages, vibration,
 * and MAAS route changes.
 */
namespace BRITEVEX.MAAS.Machines.Contracts
{
    internal static class EventBusContractsEvents
    {
        public const string FirstFlyIconWatermarkLandedNotification = "FirstFlyIconWatermarkLanded";
        public const string LastFlyIconWatermarkLandedNotification = "LastFlyIconWatermarkLanded";
        public const string StartIconWatermarksAnimationNotification = "StartIconWatermarksAnimation";
        public const string HideIconWatermarksNotification = "HideIconWatermarks";
        public const string ShowIconWatermarksNotification = "ShowIconWatermarks";
        /// <summary>
        /// Start-game and spin requests each have three event names: about to be sent, response
        /// received, and failed.
        /// </summary>
        public const string StartGameRequestIsAboutToBeSentNotification = "StartGameRequestIsAboutToBeSent";
        public const string StartGameResponseReceivedNotification = "StartGameResponseReceived";
        public const string StartGameRequestFailedNotification = "StartGameRequestFailed";
        public const string SpinRequestIsAboutToBeSentNotification = "SpinRequestIsAboutToBeSent";
        public const string SpinResponseReceivedNotification = "SpinResponseReceived";
        public const string SpinRequestFailedNotification = "SpinRequestFailed";
        public const string VibrateNotification = "Vibrate";
        /// <summary>
        /// The route-changed and set-route names are separate strings and cannot stand in for each
        /// other.
        /// </summary>
        public const string MaasRouteChangedNotification = "MaasRouteChanged";
        public const string SetMaasRouteNotification = "SetMaasRoute";
    }

    /// <summary>
    /// The watermark and machines topics carry the BRITEVEX prefix, while the vibration and
    /// internal slot topics have no prefix.
    /// </summary>
    internal static class EventBusContractsTopics
    {
        public const string SMIconWatermarksTopic = "BRITEVEX.IconWatermarks";
        public const string SMMachinesTopic = "BRITEVEX.Machines";
        public const string VibrationTopic = "Vibration";
        public const string InternalSlotTopic = "InternalSlot";
    }
}
