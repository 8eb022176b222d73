using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Wall.API.WallTrade
{
    /// <summary>Whether the wall trades a feature's items: its name, the assets its trades need, and whether it is on.</summary>
    public interface IWallTradeSupportFeatureProvider
    {
        GameFeature Feature { get; }
        string AssetsTag { get; }
        string Name { get; }

        bool IsEnable();
    }
}
