namespace BRITEVEX.Games.API.Model
{
    /// <summary>The lobby's icon of a game (a machine): the game it opens.</summary>
    public class GameIconViewModel
    {
        public GameIconViewModel(GameModel game)
        {
            Game = game;
        }

        public GameModel Game { get; }

        public int GameId => Game.GameId;
    }
}
