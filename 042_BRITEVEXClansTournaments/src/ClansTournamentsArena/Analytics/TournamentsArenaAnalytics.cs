/*
 * Reports arena clicks to analytics. Each method sends one fixed event name through the injected
 * analytics service with no parameters, so the own-clan and other-clan profile clicks differ only
 * by event name.
 */
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Analytics
{
    public class TournamentsArenaAnalytics : ITournamentsArenaAnalytics
    {
        private readonly IRenvatraAnalytics _analytics;
        
        public TournamentsArenaAnalytics(IRenvatraAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void LogOwnClanClicked()
        {
            _analytics.LogEvent(ES.Event("CLAN_TOURNAMENTS_MY_PROFILE_CLICK"));
        }

        public void LogOtherClanClicked()
        {
            _analytics.LogEvent(ES.Event("CLAN_TOURNAMENTS_OTHER_PROFILE_CLICK"));
        }

        public void LogRewardInfoClicked()
        {
            _analytics.LogEvent(ES.Event("CLAN_TOURNAMENTS_REWARDS"));
        }

        public void LogWallButtonClicked()
        {
            _analytics.LogEvent(ES.Event("CLAN_TOURNAMENTS_CHAT_BTN"));
        }
    }
}
