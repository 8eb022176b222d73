/*
 * Asset id for snakes wall trade, and the key naming its feature icon image URL.
 */
namespace BRITEVEX.Snakes.WallTrade.Assets
{
	public static class SnakeWallTradeAssets
	{
		public const string SnakeWallTradeAssetId = "snake_wall_trade";

		public const string FeatureIconImageUrl = "FeatureIconImageUrl";
	}
}
