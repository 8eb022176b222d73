// Whether the wall trade supports a feature, and whether its trade is on.
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Wall.WallTrade
{
    public interface IWallTradeFeatureChecker
    {
        GameFeature[] EnabledFeatures { get; }

        bool IsSupported(GameFeature feature);

        bool IsEnabled(GameFeature feature);
    }
}
