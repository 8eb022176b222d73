// Stand-in for the framework's arena rooms (BRITEVEX.Contracts.Arena.ArenaRoom): the lobby room the player is in.
namespace BRITEVEX.Contracts.Arena
{
    public enum ArenaRoom
    {
        None,
        ClasicRoom,
        ArenaRoom
    }
}
