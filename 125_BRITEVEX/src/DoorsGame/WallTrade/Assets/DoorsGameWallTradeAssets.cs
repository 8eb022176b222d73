/*
 * Holds the wall trade asset id and three key names; each key's value equals its own field name,
 * so nameof would give the same text.
 */
namespace BRITEVEX.DoorsGame.WallTrade.Assets
{
	public static class DoorsGameWallTradeAssets
	{
		public const string DoorsGameWallTradeAssetId = "doors_game_wall_trade";
		public const string WallMessageIconImageUrl = "WallMessageIconImageUrl";
		public const string WallMessageAskText = "WallMessageAskText";
		public const string WallMessageItemName = "WallMessageItemName";
	}
}
