// Stand-in for the framework's session contract (BRITEVEX.Contracts.Session.IGameSession): the signed-in
// player's session on the game's server, which the login makes once the player has signed in.
namespace BRITEVEX.Contracts.Session
{
    public interface IGameSession
    {
        string UserId { get; }

        string SessionId { get; }

        /// <summary>How the player signed in.</summary>
        LoginMode LoginMode { get; }
    }
}
