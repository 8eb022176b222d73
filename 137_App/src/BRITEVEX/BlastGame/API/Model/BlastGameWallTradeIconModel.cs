using BRITEVEX.Wall.API.WallTrade.Models;

namespace BRITEVEX.BlastGame.API.Model
{
    /// <summary>
    /// Wall trade icon data for the blast game: the address of its icon image (as the Snakes' icon model holds it).
    /// </summary>
    public class BlastGameWallTradeIconModel : IWallTradeFeatureIconModel
    {
        public static readonly BlastGameWallTradeIconModel Empty = new BlastGameWallTradeIconModel(string.Empty);

        public readonly string FeatureIconImageUrl;

        public BlastGameWallTradeIconModel(string featureIconImageUrl)
        {
            FeatureIconImageUrl = featureIconImageUrl;
        }
    }
}
