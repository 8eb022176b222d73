using BRITEVEX.Wall.API.WallTrade.Models;
using Monosyne.Scene.V3;

namespace BRITEVEX.Wall.API.WallTrade
{
    /// <summary>A feature's icon on a wall trade: its node, and the data it shows.</summary>
    public interface IWallTradeFeatureIconComponent
    {
        AbstractNode GetView { get; }

        void SetData(IWallTradeFeatureIconModel model);
    }
}
