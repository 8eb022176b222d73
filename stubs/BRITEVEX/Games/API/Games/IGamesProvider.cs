// Stand-in for the framework's games provider contract (BRITEVEX.Games.API.Games.IGamesProvider): the games (slot
// machines) the lobby lists.
namespace BRITEVEX.Games.API.Games
{
    public interface IGamesProvider
    {
        GamesRepository GamesRepository { get; }
    }
}
