/*
 * Sends the booster bonus business-monitoring events to the analytics pipeline. Each method builds
 * one event through ES from the caller's bonus type, launch mode and game UID, the fixed category
 * "BUSINESS_MONITORING" and this instance's session id, then logs it. SendBonusNoCoins and
 * SendBonusSpentGems add one extra string before the id.
 */
using EventStreaming;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;

namespace BRITEVEX.BoosterBonusEpisodes2.Services
{
    public class BoosterBonusEpisodes2Analytics : IBoosterBonusEpisodes2Analytics
    {
        private readonly SlotomaniaAnalytics _analytics;
        /// <summary>
        /// Generated once per instance, so all events from one instance share it. The module
        /// registers this type without SingleInstance, so Autofac gives each resolution its own
        /// instance and id, and the UI controller passes its single instance on to the view
        /// controller.
        /// </summary>
        private readonly string _guid;

        public BoosterBonusEpisodes2Analytics(SlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
            _guid = System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// The view controller calls this once during initialization when the launch mode is Demo.
        /// </summary>
        public void SendBonusMissOut(string bonusType, string launchMode, string gameUId)
        {
            var evt = ES.BonusMissOutEvent(bonusType, launchMode, "BUSINESS_MONITORING", gameUId, _guid);
            _analytics.LogEvent(evt);
        }

        public void SendBonusMissOutYes(string bonusType, string launchMode, string gameUId)
        {
            var evt = ES.BonusMissOutYesEvent(bonusType, launchMode, "BUSINESS_MONITORING", gameUId, _guid);
            _analytics.LogEvent(evt);
        }

        public void SendBonusMissOutNo(string bonusType, string launchMode, string gameUId)
        {
            var evt = ES.BonusMissOutNoEvent(bonusType, launchMode, "BUSINESS_MONITORING", gameUId, _guid);
            _analytics.LogEvent(evt);
        }

        public void SendBonusTakeIt(string bonusType, string launchMode, string gameUId)
        {
            var evt = ES.BonusTakeItEvent(bonusType, launchMode, "BUSINESS_MONITORING", gameUId, _guid);
            _analytics.LogEvent(evt);
        }

        public void SendBonusTakeItEnoughCoins(string bonusType, string launchMode, string gameUId)
        {
            var evt = ES.BonusTakeItEnoughCoinsEvent(bonusType, launchMode, "BUSINESS_MONITORING", gameUId, _guid);
            _analytics.LogEvent(evt);
        }

        public void SendBonusUpgrade(string bonusType, string launchMode, string gameUId)
        {
            var evt = ES.BonusUpgradeEvent(bonusType, launchMode, "BUSINESS_MONITORING", gameUId, _guid);
            _analytics.LogEvent(evt);
        }

        public void SendBonusUpgradeBuyGemsAccepted(string bonusType, string launchMode, string gameUId)
        {
            var evt = ES.BonusUpgradeBuyGemsAcceptedEvent(bonusType, launchMode, "BUSINESS_MONITORING", gameUId, _guid);
            _analytics.LogEvent(evt);
        }

        public void SendBonusUpgradeBuyGemsRejected(string bonusType, string launchMode, string gameUId)
        {
            var evt = ES.BonusUpgradeBuyGemsRejectedEvent(bonusType, launchMode, "BUSINESS_MONITORING", gameUId, _guid);
            _analytics.LogEvent(evt);
        }

        public void SendBonusUpgradeEnoughGems(string bonusType, string launchMode, string gameUId)
        {
            var evt = ES.BonusUpgradeEnoughGemsEvent(bonusType, launchMode, "BUSINESS_MONITORING", gameUId, _guid);
            _analytics.LogEvent(evt);
        }

        /// <summary>
        /// fromUpgrade is a string and is passed to the event as given, placed between the game UID
        /// and the session id.
        /// </summary>
        public void SendBonusNoCoins(string bonusType, string launchMode, string gameUId, string fromUpgrade)
        {
            var evt = ES.BonusNoCoinsEvent(bonusType, launchMode, "BUSINESS_MONITORING", gameUId, fromUpgrade, _guid);
            _analytics.LogEvent(evt);
        }

        /// <summary>
        /// spentGems is taken as text, so callers must turn the amount into a string themselves.
        /// </summary>
        public void SendBonusSpentGems(string bonusType, string launchMode, string gameUId, string spentGems)
        {
            var evt = ES.BonusSpentGemsEvent(bonusType, launchMode, "BUSINESS_MONITORING", gameUId, spentGems, _guid);
            _analytics.LogEvent(evt);
        }
    }
}
