// Stand-in for the lobby's game icon view contract (BRITEVEX.Games.API.View.IGameIconView): the view of a game's icon
// node, whose icon node a screen may place elsewhere.
using Monosyne.Scene.V3;

namespace BRITEVEX.Games.API.View
{
    public interface IGameIconView
    {
        AbstractNode GetIconNode();
    }
}
