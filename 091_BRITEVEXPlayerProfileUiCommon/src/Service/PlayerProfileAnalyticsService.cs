/*
 * Reports player profile clicks to analytics. Each method passes the constant
 * "BUSINESS_MONITORING", a freshly generated GUID string and any click details to an ES method. It
 * then logs the returned event through the analytics instance at once. Nothing is queued or kept
 * between calls, and the only state held is the analytics reference.
 */
using EventStreaming;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.PlayerProfile.API;
using System;

namespace BRITEVEX.PlayerProfile.UiCommon.Service
{
    public interface IPlayerProfileAnalyticsService
    {
        void SendTRSClicked();
        void SendEditClicked();        
        void SendProfileContactSupportClicked();
        void SendProfileHomeClicked(PlayerProfilePageType pageType);
        void SendProfileLoginToFacebookClicked();
        void SendProfileNotificationsToggleClicked();
        void SendProfilePageNavigationClicked(PlayerProfilePageType pageType);
        void SendProfileBadgeMachineClickedEvent(string machine, string machineId);
        void SendProfileBadgeHowToWinClickedEvent(string machineId);
        void SendProfileLeftNavigationButtonClickedEvent(PlayerProfilePageType buttonType);
        void SendProfileBadgeMachineNoBadgeClickedEvent(string machine, string machineId);
        void SendProfileBadgeTutorialClickedEvent();
    }

    public class PlayerProfileAnalyticsService : IPlayerProfileAnalyticsService
    {
        /// <summary>
        /// This is the only dependency, and every Send method logs through it. A null instance
        /// passed to the constructor makes every call throw.
        /// </summary>
        private readonly RenvatraAnalytics _analytics;

        public PlayerProfileAnalyticsService(RenvatraAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void SendTRSClicked()
        {
            // A new GUID is generated on every call, so two clicks of the same button never share
            // this value.
            EventStreamEvent analyticsEvent = ES.ProfileTrsClickedEvent("BUSINESS_MONITORING", Guid.NewGuid().ToString());
            _analytics.LogEvent(analyticsEvent);
        }

        public void SendEditClicked()
        {
            EventStreamEvent analyticsEvent = ES.ProfileEditClickedEvent("BUSINESS_MONITORING", Guid.NewGuid().ToString());
            _analytics.LogEvent(analyticsEvent);
        }

        public void SendProfileHomeClicked(PlayerProfilePageType pageType)
        {
            // pageType is logged as its enum name via ToString, so renaming a
            // PlayerProfilePageType member changes the recorded string, and an undefined numeric
            // value is written as its number.
            EventStreamEvent analyticsEvent = ES.ProfileHomeClickedEvent("BUSINESS_MONITORING", Guid.NewGuid().ToString(), pageType.ToString());
            _analytics.LogEvent(analyticsEvent);
        }

        public void SendProfileLoginToFacebookClicked()
        {
            EventStreamEvent analyticsEvent = ES.ProfileLoginToFacebookClickedEvent("BUSINESS_MONITORING", Guid.NewGuid().ToString());
            _analytics.LogEvent(analyticsEvent);
        }

        public void SendProfileContactSupportClicked()
        {
            EventStreamEvent analyticsEvent = ES.ProfileContactSupportClickedEvent("BUSINESS_MONITORING", Guid.NewGuid().ToString());
            _analytics.LogEvent(analyticsEvent);
        }

        public void SendProfileNotificationsToggleClicked()
        {
            EventStreamEvent analyticsEvent = ES.ProfileNotificationToggleClickedEvent("BUSINESS_MONITORING", Guid.NewGuid().ToString());
            _analytics.LogEvent(analyticsEvent);
        }

        public void SendProfilePageNavigationClicked(PlayerProfilePageType pageType)
        {
            // Uses the same enum-name conversion as the home click, but a different ES method.
            EventStreamEvent analyticsEvent = ES.ProfileNavigationClickedEvent("BUSINESS_MONITORING", Guid.NewGuid().ToString(), pageType.ToString());
            _analytics.LogEvent(analyticsEvent);
        }

        public void SendProfileBadgeMachineClickedEvent(string machine, string machineId)
        {
            // machine and machineId are passed on unchanged, including null or empty strings;
            // nothing is checked here.
            EventStreamEvent analyticsEvent = ES.ProfileBadgeMachineClickedEvent("BUSINESS_MONITORING", Guid.NewGuid().ToString(), machine, machineId);
            _analytics.LogEvent(analyticsEvent);
        }
        
        public void SendProfileBadgeHowToWinClickedEvent(string machineId)
        {
            EventStreamEvent analyticsEvent = ES.ProfileBadgeHowToWinClickedEvent("BUSINESS_MONITORING", Guid.NewGuid().ToString(), machineId);
            _analytics.LogEvent(analyticsEvent);
        }
        
        public void SendProfileLeftNavigationButtonClickedEvent(PlayerProfilePageType buttonType)
        {
            // buttonType is also a PlayerProfilePageType and is logged by name, like the other
            // page-type events.
            EventStreamEvent analyticsEvent = ES.ProfileLeftNavigationButtonClickedEvent("BUSINESS_MONITORING",
                Guid.NewGuid().ToString(), buttonType.ToString());
            _analytics.LogEvent(analyticsEvent);
        }

        public void SendProfileBadgeMachineNoBadgeClickedEvent(string machine, string machineId)
        {
            // Takes the same two arguments as the badge-machine click but goes through a separate
            // ES method.
            EventStreamEvent analyticsEvent = ES.ProfileBadgeMachineNoBadgeClickedEvent("BUSINESS_MONITORING", Guid.NewGuid().ToString(), machine, machineId);
            _analytics.LogEvent(analyticsEvent);
        }
        
        public void SendProfileBadgeTutorialClickedEvent()
        {
            EventStreamEvent analyticsEvent = ES.ProfileBadgeTutorialClickedEvent("BUSINESS_MONITORING", Guid.NewGuid().ToString());
            _analytics.LogEvent(analyticsEvent);
        }
    }
}
