// Stand-in for the framework's BRITEVEX.Shared.Login.AuthenticationExternalDataUpdater, its source: each login's user
// id, as SessionEventAggregator.UserLoggedIn announces it, is handed to AuthenticationDataReceived (the crash
// reporters tag their reports with it). SessionModule starts the one instance with the container.
using System;
using BRITEVEX.Shared.Common.Model;

namespace BRITEVEX.Shared.Login
{
    public partial class AuthenticationExternalDataUpdater : IDisposable
    {
        private readonly SessionEventAggregator _sessionEvents;

        public AuthenticationExternalDataUpdater(SessionEventAggregator sessionEvents)
        {
            _sessionEvents = sessionEvents;
            _sessionEvents.UserLoggedIn.Subscribe(OnUserLoggedIn);
        }

        private static void OnUserLoggedIn(GameSession session) => AuthenticationDataReceived?.Invoke(session.UserId);

        public void Dispose() => _sessionEvents.UserLoggedIn.Unsubscribe(OnUserLoggedIn);
    }
}
