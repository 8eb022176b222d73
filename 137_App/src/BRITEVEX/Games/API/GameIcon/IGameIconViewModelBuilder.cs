using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Games.API.GameIcon
{
    /// <summary>Builds a game's icon view model.</summary>
    public interface IGameIconViewModelBuilder
    {
        GameIconViewModel Build(GameModel game);
    }
}
