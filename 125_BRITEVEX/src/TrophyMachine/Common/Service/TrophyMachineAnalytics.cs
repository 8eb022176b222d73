/*
 * Logs an analytics event for the trophy machine being opened with no spins. Each event carries a
 * GUID generated once per instance, so every event sent by the same instance has the same
 * identifier.
 */
using System;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;

namespace BRITEVEX.TrophyMachine.Common.Service
{
    public class TrophyMachineAnalytics : ITrophyMachineAnalytics
    {
        readonly SlotomaniaAnalytics _analytics;
        readonly string _guid;
        
        public TrophyMachineAnalytics(SlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
            _guid = Guid.NewGuid().ToString();
        }
        
        public void SendTrophyMachineOpenedWithoutSpins()
        {
            var eventStreamEvent = ES.TrophyMachineOpenedWithoutSpinsEvent(_guid);
            _analytics.LogEvent(eventStreamEvent);
        }
    }
}
