namespace BRITEVEX.Games.API.Games
{
    /// <summary>Gives the program's games repository.</summary>
    public interface IGamesProvider
    {
        IGamesRepository GamesRepository { get; }
    }
}
