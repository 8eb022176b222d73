namespace BRITEVEX.Wall.API.WallTrade.Models
{
    /// <summary>What a feature's icon component shows (each feature has its own).</summary>
    public interface IWallTradeFeatureIconModel
    {
    }
}
