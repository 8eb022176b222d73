// The icon of a trade request whose feature gives no icon: an empty node, whatever the icon model.
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Wall.API.WallTrade.Models;

namespace BRITEVEX.Wall.API.WallTrade
{
    public class EmptyWallTradeFeatureIconComponent : IWallTradeFeatureIconComponent
    {
        public EmptyWallTradeFeatureIconComponent(Game game)
        {
            GetView = new ContainerNode(game);
        }

        public AbstractNode GetView { get; }

        public void SetData(IWallTradeFeatureIconModel model)
        {
        }
    }
}
