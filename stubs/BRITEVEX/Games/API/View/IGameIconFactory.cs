// Stand-in for the lobby's game icon factory contract (BRITEVEX.Games.API.View.IGameIconFactory): makes a game's icon
// node, empty or showing a game.
using BRITEVEX.Games.API.GameIcon;

namespace BRITEVEX.Games.API.View
{
    public interface IGameIconFactory
    {
        IGameIconNode CreateIcon();

        IGameIconNode CreateIcon(GameIconViewModel model);
    }
}
