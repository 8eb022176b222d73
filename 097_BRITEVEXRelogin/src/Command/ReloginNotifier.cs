/*
 * Propagates a new session after relogin. It updates the current session's id and token, raises
 * the session-changed event with that session, logs tracking parameters built from the session
 * credential, and then clears those parameters.
 */
using System.Threading.Tasks;
using BRITEVEX.Shared;
using BRITEVEX.Shared.Analytics;
using BRITEVEX.Shared.Common.Model;

namespace BRITEVEX.Relogin.Command
{
    public class ReloginNotifier
    {
        private readonly GameSession _gameSession;
        private readonly SessionEventAggregator _sessionEvents;
        private readonly SessionTrackingService _trackingService;
        private readonly SessionCredentialProvider _credentialProvider;

        public ReloginNotifier(GameSession gameSession, SessionEventAggregator sessionEvents, SessionTrackingService trackingService, SessionCredentialProvider credentialProvider)
        {
            _gameSession = gameSession;
            _sessionEvents = sessionEvents;
            _trackingService = trackingService;
            _credentialProvider = credentialProvider;
        }
        
        public async Task NotifyReLoggedIn(string sessionId, string sessionToken)
        {
            // Refresh comes first so that the event handlers and the credential lookup below read
            // the new id and token.
            _gameSession.Session.Refresh(sessionId, sessionToken);
            _sessionEvents.SessionChanged.Raise(_gameSession.Session);
            await _trackingService.LogParams(_credentialProvider.GetSessionCredential(_gameSession), _gameSession);
            // This runs only after LogParams completes. If logging throws, it is skipped and the
            // exception propagates to the caller.
            _trackingService.RemoveParams();
        }
    }
}
