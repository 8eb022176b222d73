// Stand-in for the framework's session contract (BRITEVEX.Contracts.Session.IGameSession): the signed-in
// player's session on the game's server, which the login makes once the player has signed in.
namespace BRITEVEX.Contracts.Session
{
    public interface IGameSession
    {
        string UserId { get; }

        string SessionId { get; }

        /// <summary>The player's id on the social network signed in with (none for a guest).</summary>
        string UserSnId { get; }

        /// <summary>The kind of client the player signed in from.</summary>
        SF.Common.Env.ClientType ClientType { get; }

        /// <summary>The session's token, which services that read it from a header take.</summary>
        string SessionToken { get; }

        /// <summary>How the player signed in.</summary>
        LoginMode LoginMode { get; }

        /// <summary>Whether the session is open (the server gave its user and session ids).</summary>
        bool IsReady { get; }
    }
}
