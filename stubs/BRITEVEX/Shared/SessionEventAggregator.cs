// Stand-in for the framework's BRITEVEX.Shared.SessionEventAggregator: the session's events, raised to their
// subscribers as they happen: a user logged in (with the game session), the server session changed (a login or a
// silent re-login). SessionModule registers the one instance.
using BRITEVEX.Shared.Common.Model;
using Core.Events;
using SF.Common.Model;

namespace BRITEVEX.Shared
{
    public partial class SessionEventAggregator
    {
        public EventSource<GameSession> UserLoggedIn { get; } = new EventSource<GameSession>();

        public EventSource<ServerSession> SessionChanged { get; } = new EventSource<ServerSession>();

        /// <summary>A machine (by its lobby icon) starts loading.</summary>
        public EventSource<BRITEVEX.Games.API.GameIcon.GameIconViewModel> MachineLoadingStarts { get; } =
            new EventSource<BRITEVEX.Games.API.GameIcon.GameIconViewModel>();
    }
}
