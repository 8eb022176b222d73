// Stand-in for the framework's game icon view model builder contract (BRITEVEX.Games.API.GameIcon.IGameIconViewModelBuilder):
// the view model of a game's lobby icon, which a game launch carries.
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Games.API.GameIcon
{
    public interface IGameIconViewModelBuilder
    {
        GameIconViewModel Build(GameModel model);
    }
}
