/*
 * Carries the image URL for the snakes feature icon in wall trade, and Empty is a shared instance
 * whose URL is an empty string.
 */
using BRITEVEX.Wall.API.WallTrade.Models;

namespace BRITEVEX.Snakes.API.Model
{
	public class SnakeWallTradeIconModel : IWallTradeFeatureIconModel
	{
		public static readonly SnakeWallTradeIconModel Empty = new SnakeWallTradeIconModel(string.Empty);

		public readonly string FeatureIconImageUrl;

		public SnakeWallTradeIconModel(string featureIconImageUrl)
		{
			FeatureIconImageUrl = featureIconImageUrl;
		}
	}
}
