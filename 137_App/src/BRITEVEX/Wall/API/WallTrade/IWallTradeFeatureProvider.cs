using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Wall.API.WallTrade
{
    /// <summary>A wall trade piece that serves one feature: the wall picks it by its Feature.</summary>
    public interface IWallTradeFeatureProvider
    {
        GameFeature Feature { get; }
    }
}
