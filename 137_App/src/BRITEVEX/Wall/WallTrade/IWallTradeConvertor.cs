// Names of the features the wall trade supports, both ways (GameFeature <-> the server's feature name).
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Wall.WallTrade
{
    public interface IWallTradeConvertor
    {
        bool TryParseFeature(GameFeature feature, out string name);

        bool TryParseName(string name, out GameFeature feature);
    }
}
