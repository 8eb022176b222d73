namespace BRITEVEX.Games.API.Games
{
    /// <summary>The program's one games repository.</summary>
    public class GamesProvider : IGamesProvider
    {
        public IGamesRepository GamesRepository { get; } = new GamesRepository();
    }
}
