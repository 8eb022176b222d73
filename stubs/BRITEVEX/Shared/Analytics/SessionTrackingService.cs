// Stand-in for the framework's BRITEVEX.Shared.Analytics.SessionTrackingService: reports the session's tracking
// parameters (e.g. a campaign's utm_* values, kept in SessionTrackingParameters) under the session's credential on
// the event stream once a session starts, and forgets them when asked.
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Shared.Analytics
{
    public class SessionTrackingService
    {
        private readonly SessionTrackingParameters _parameters;
        private readonly ISlotomaniaAnalytics _analytics;

        public SessionTrackingService(SessionTrackingParameters parameters, ISlotomaniaAnalytics analytics)
        {
            _parameters = parameters;
            _analytics = analytics;
        }

        /// <summary>Sends nothing while there are no parameters.</summary>
        public Task LogParams(SessionCredential credential, IGameSession session)
        {
            var parameters = _parameters.Parameters.ToArray();
            if (parameters.Length > 0)
            {
                _analytics.LogEvent(ES.SessionTrackingParamsEvent(credential.UserId, credential.SessionId,
                    string.Join("&", parameters.Select(p => p.Key + "=" + p.Value))));
            }

            return Task.CompletedTask;
        }

        public void RemoveParams() => _parameters.Parameters.Clear();
    }
}
