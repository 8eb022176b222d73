/*
 * Text id prefixes for rarity names and player status names.
 */
namespace BRITEVEX.Auctions.View.Popup.AuctionConstants
{
    public static class AuctionConstants
    {
        public const string RarityIdPrefix = "txtRarityName_";

        public const string PlayerStatusIdPrefix = "playerStatusName_";

        /// <summary>
        /// Concatenated at compile time, giving playerStatusName_4.
        /// </summary>
        public const string PlayerStatusLastId = PlayerStatusIdPrefix + "4";
    }
}
