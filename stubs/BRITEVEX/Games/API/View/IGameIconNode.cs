// Stand-in for the lobby's game icon node contract (BRITEVEX.Games.API.View.IGameIconNode): the node of a game's icon
// and the game it shows.
using BRITEVEX.Games.API.GameIcon;
using Monosyne.Scene.V3;

namespace BRITEVEX.Games.API.View
{
    public interface IGameIconNode
    {
        ContainerNode ViewContainer { get; }

        /// <summary>The icon's view.</summary>
        IGameIconView View { get; }

        void SetData(GameIconViewModel model);
    }
}
