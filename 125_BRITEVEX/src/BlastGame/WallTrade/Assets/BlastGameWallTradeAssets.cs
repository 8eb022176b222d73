/*
 * Asset identifier and key names for the blast game wall trade.
 */
namespace BRITEVEX.BlastGame.WallTrade.Assets
{
    public static class BlastGameWallTradeAssets
    {
        public const string BlastGameWallTradeAssetId = "blast_game_wall_trade";
        /// <summary>
        /// nameof yields the identifier text, so this value is "WallMessageIconImageUrl" and
        /// renaming the constant changes it.
        /// </summary>
        public const string WallMessageIconImageUrl = nameof(WallMessageIconImageUrl);
        public const string WallMessageAskText = nameof(WallMessageAskText);
        public const string WallMessageItemName = nameof(WallMessageItemName);
    }
}
