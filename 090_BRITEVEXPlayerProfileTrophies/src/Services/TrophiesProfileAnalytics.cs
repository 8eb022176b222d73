/*
 * Sends trophies profile click events to the analytics service. Each event carries a GUID created
 * once per instance, so all clicks logged through one instance share the same id.
 */
using System;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;

namespace BRITEVEX.PlayerProfile.Trophies.Services
{
    public class TrophiesProfileAnalytics : ITrophiesProfileAnalytics
    {
        private readonly IRenvatraAnalytics _analytics; 
        private readonly string _guid;
        
        public TrophiesProfileAnalytics(IRenvatraAnalytics analytics)
        {
            _analytics = analytics;
            _guid = Guid.NewGuid().ToString();
        }
        
        public void SendMachineClicked(int machineId)
        {
            // The machine id is sent as a decimal string, so 42 becomes "42".
            var sessionEvent = ES.TrophiesMachineOpenedEvent(_guid, machineId.ToString());
            
            _analytics.LogEvent(sessionEvent);
        }

        public void SendInfoClicked()
        {
            var sessionEvent = ES.TrophiesProfileInfoClickedEvent(_guid);
            
            _analytics.LogEvent(sessionEvent);
        }

        public void SendSpinNowClicked()
        {
            var sessionEvent = ES.TrophiesProfileSpinNowClickedEvent(_guid);
            
            _analytics.LogEvent(sessionEvent);
        }
    }
}
