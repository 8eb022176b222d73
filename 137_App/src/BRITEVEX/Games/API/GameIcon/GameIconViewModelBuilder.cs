using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Games.API.GameIcon
{
    /// <summary>Builds the icon view model of a game.</summary>
    public class GameIconViewModelBuilder : IGameIconViewModelBuilder
    {
        public GameIconViewModel Build(GameModel game) => new GameIconViewModel(game);
    }
}
