using BRITEVEX.Wall.API.WallTrade.Models;

namespace BRITEVEX.DoorsGame.API.Model
{
    /// <summary>
    /// Wall trade icon data for the doors game: the address of its icon image (as the blast game's icon model holds it).
    /// </summary>
    public class DoorsGameWallTradeIconModel : IWallTradeFeatureIconModel
    {
        public static readonly DoorsGameWallTradeIconModel Empty = new DoorsGameWallTradeIconModel(string.Empty);

        public readonly string FeatureIconImageUrl;

        public DoorsGameWallTradeIconModel(string featureIconImageUrl)
        {
            FeatureIconImageUrl = featureIconImageUrl;
        }
    }
}
