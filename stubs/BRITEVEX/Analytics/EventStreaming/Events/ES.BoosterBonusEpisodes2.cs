// Stand-in for the framework's event-stream events of the Episodes2 booster bonus (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>The booster offer was missed, declined (no) or taken back (yes).</summary>
        public static EventStreamEvent BonusMissOutEvent(string bonusType, string launchMode, string category, string gameUId, string guid) =>
            Episodes2BonusEvent(nameof(BonusMissOutEvent), bonusType, launchMode, category, gameUId, guid);

        public static EventStreamEvent BonusMissOutYesEvent(string bonusType, string launchMode, string category, string gameUId, string guid) =>
            Episodes2BonusEvent(nameof(BonusMissOutYesEvent), bonusType, launchMode, category, gameUId, guid);

        public static EventStreamEvent BonusMissOutNoEvent(string bonusType, string launchMode, string category, string gameUId, string guid) =>
            Episodes2BonusEvent(nameof(BonusMissOutNoEvent), bonusType, launchMode, category, gameUId, guid);

        /// <summary>The booster was taken, with or without enough coins.</summary>
        public static EventStreamEvent BonusTakeItEvent(string bonusType, string launchMode, string category, string gameUId, string guid) =>
            Episodes2BonusEvent(nameof(BonusTakeItEvent), bonusType, launchMode, category, gameUId, guid);

        public static EventStreamEvent BonusTakeItEnoughCoinsEvent(string bonusType, string launchMode, string category, string gameUId, string guid) =>
            Episodes2BonusEvent(nameof(BonusTakeItEnoughCoinsEvent), bonusType, launchMode, category, gameUId, guid);

        /// <summary>The upgrade was chosen; the gems top-up accepted or rejected; enough gems held.</summary>
        public static EventStreamEvent BonusUpgradeEvent(string bonusType, string launchMode, string category, string gameUId, string guid) =>
            Episodes2BonusEvent(nameof(BonusUpgradeEvent), bonusType, launchMode, category, gameUId, guid);

        public static EventStreamEvent BonusUpgradeBuyGemsAcceptedEvent(string bonusType, string launchMode, string category, string gameUId, string guid) =>
            Episodes2BonusEvent(nameof(BonusUpgradeBuyGemsAcceptedEvent), bonusType, launchMode, category, gameUId, guid);

        public static EventStreamEvent BonusUpgradeBuyGemsRejectedEvent(string bonusType, string launchMode, string category, string gameUId, string guid) =>
            Episodes2BonusEvent(nameof(BonusUpgradeBuyGemsRejectedEvent), bonusType, launchMode, category, gameUId, guid);

        public static EventStreamEvent BonusUpgradeEnoughGemsEvent(string bonusType, string launchMode, string category, string gameUId, string guid) =>
            Episodes2BonusEvent(nameof(BonusUpgradeEnoughGemsEvent), bonusType, launchMode, category, gameUId, guid);

        /// <summary>Not enough coins for the booster (from the upgrade or not).</summary>
        public static EventStreamEvent BonusNoCoinsEvent(string bonusType, string launchMode, string category, string gameUId, string fromUpgrade, string guid) =>
            Event(nameof(BonusNoCoinsEvent), ("bonusType", bonusType), ("launchMode", launchMode), ("category", category),
                ("gameUId", gameUId), ("fromUpgrade", fromUpgrade), ("guid", guid));

        /// <summary>Gems were spent on the upgrade.</summary>
        public static EventStreamEvent BonusSpentGemsEvent(string bonusType, string launchMode, string category, string gameUId, string spentGems, string guid) =>
            Event(nameof(BonusSpentGemsEvent), ("bonusType", bonusType), ("launchMode", launchMode), ("category", category),
                ("gameUId", gameUId), ("spentGems", spentGems), ("guid", guid));

        private static EventStreamEvent Episodes2BonusEvent(string name, string bonusType, string launchMode, string category, string gameUId, string guid) =>
            Event(name, ("bonusType", bonusType), ("launchMode", launchMode), ("category", category), ("gameUId", gameUId), ("guid", guid));
    }
}
