// Stand-in for the framework's event-stream event factory (BRITEVEX.Analytics.EventStreaming.Events.ES), the events of
// the player profile: its taps (home, navigation, edit, rewards social, log-in to Facebook, contact support,
// notifications, badges), the trophies page's taps and the Inbox's gift card cap purchases.
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent ProfileHomeClickedEvent(string category, string guid, string pageType) =>
            Event(nameof(ProfileHomeClickedEvent), ("category", category), ("guid", guid), ("pageType", pageType));

        public static EventStreamEvent ProfileNavigationClickedEvent(string category, string guid, string pageType) =>
            Event(nameof(ProfileNavigationClickedEvent), ("category", category), ("guid", guid), ("pageType", pageType));

        public static EventStreamEvent ProfileLeftNavigationButtonClickedEvent(string category, string guid, string buttonType) =>
            Event(nameof(ProfileLeftNavigationButtonClickedEvent), ("category", category), ("guid", guid), ("buttonType", buttonType));

        public static EventStreamEvent ProfileEditClickedEvent(string category, string guid) =>
            Event(nameof(ProfileEditClickedEvent), ("category", category), ("guid", guid));

        public static EventStreamEvent ProfileTrsClickedEvent(string category, string guid) =>
            Event(nameof(ProfileTrsClickedEvent), ("category", category), ("guid", guid));

        public static EventStreamEvent ProfileLoginToFacebookClickedEvent(string category, string guid) =>
            Event(nameof(ProfileLoginToFacebookClickedEvent), ("category", category), ("guid", guid));

        public static EventStreamEvent ProfileContactSupportClickedEvent(string category, string guid) =>
            Event(nameof(ProfileContactSupportClickedEvent), ("category", category), ("guid", guid));

        public static EventStreamEvent ProfileNotificationToggleClickedEvent(string category, string guid) =>
            Event(nameof(ProfileNotificationToggleClickedEvent), ("category", category), ("guid", guid));

        public static EventStreamEvent ProfileBadgeTutorialClickedEvent(string category, string guid) =>
            Event(nameof(ProfileBadgeTutorialClickedEvent), ("category", category), ("guid", guid));

        public static EventStreamEvent ProfileBadgeHowToWinClickedEvent(string category, string guid, string machineId) =>
            Event(nameof(ProfileBadgeHowToWinClickedEvent), ("category", category), ("guid", guid), ("machineId", machineId));

        public static EventStreamEvent ProfileBadgeMachineClickedEvent(string category, string guid, string machine, string machineId) =>
            Event(nameof(ProfileBadgeMachineClickedEvent), ("category", category), ("guid", guid), ("machine", machine), ("machineId", machineId));

        public static EventStreamEvent ProfileBadgeMachineNoBadgeClickedEvent(string category, string guid, string machine, string machineId) =>
            Event(nameof(ProfileBadgeMachineNoBadgeClickedEvent), ("category", category), ("guid", guid), ("machine", machine), ("machineId", machineId));

        public static EventStreamEvent TrophiesMachineOpenedEvent(string guid, string machineId) =>
            Event(nameof(TrophiesMachineOpenedEvent), ("guid", guid), ("machineId", machineId));

        public static EventStreamEvent TrophiesProfileInfoClickedEvent(string guid) =>
            Event(nameof(TrophiesProfileInfoClickedEvent), ("guid", guid));

        public static EventStreamEvent TrophiesProfileSpinNowClickedEvent(string guid) =>
            Event(nameof(TrophiesProfileSpinNowClickedEvent), ("guid", guid));

        public static EventStreamEvent ExtendGiftCardsEvent(string guid, string timestamp, string actionType, string desc,
            string coins, string gemsPurchased, string coinsReceived, string numberOfGiftsTaken, string transactionId,
            string gemsPrice, string gemsOfferNumber, string cardsLeft, string cardsWorth) =>
            Event(nameof(ExtendGiftCardsEvent), ("guid", guid), ("timestamp", timestamp), ("actionType", actionType),
                ("desc", desc), ("coins", coins), ("gemsPurchased", gemsPurchased), ("coinsReceived", coinsReceived),
                ("numberOfGiftsTaken", numberOfGiftsTaken), ("transactionId", transactionId), ("gemsPrice", gemsPrice),
                ("gemsOfferNumber", gemsOfferNumber), ("cardsLeft", cardsLeft), ("cardsWorth", cardsWorth));
    }
}
