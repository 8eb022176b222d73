/*
 * Wraps another legacy flow and awaits its GameSession. On success it raises a logged-in event
 * with the game session and a session-changed event with its inner session, then returns the
 * session unchanged.
 */
using BRITEVEX.Authentication.Flow;
using BRITEVEX.Shared;
using BRITEVEX.Shared.Common.Model;
using SF.Common.Logging;
using System.Threading;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.Authentication.Legacy.Flow
{
    public class SessionTrackingAuthenticationFlow : ILegacyAuthenticationFlow
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("SessionTrackingAuthenticationFlow");

        private readonly ILegacyAuthenticationFlow _legacyAuthenticationFlow;
        private readonly SessionEventAggregator _eventAggregator;

        public SessionTrackingAuthenticationFlow(ILegacyAuthenticationFlow legacyAuthenticationFlow, SessionEventAggregator eventAggregator)
        {
            _legacyAuthenticationFlow = legacyAuthenticationFlow;
            _eventAggregator = eventAggregator;
        }

        public async Task<GameSession> Authenticate(ITargetAuthenticationFlow authenticationFlow, CancellationToken stopToken)
        {
            var session = await _legacyAuthenticationFlow.Authenticate(authenticationFlow, stopToken);
            // A cancellation after the inner flow completes throws here, so no events are raised
            // for that session.
            stopToken.ThrowIfCancellationRequested();

            Log.Debug("User has successfully authenticated. Notify other components with session events.");
            // Logged-in is raised before session-changed, so listeners observe them in that order.
            _eventAggregator.UserLoggedIn.Raise(session);
            _eventAggregator.SessionChanged.Raise(session.Session);

            return session;
        }
    }
}
