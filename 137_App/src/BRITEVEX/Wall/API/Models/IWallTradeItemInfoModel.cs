using BRITEVEX.Wall.API.WallTrade.Models;

namespace BRITEVEX.Wall.API.Models
{
    /// <summary>One item asked for on the wall: its title, how many the player has, and its feature's icon.</summary>
    public interface IWallTradeItemInfoModel
    {
        string Title { get; }
        IWallTradeFeatureItemAmountModel ItemAmountModel { get; }
        IWallTradeFeatureIconModel IconModel { get; }
    }
}
