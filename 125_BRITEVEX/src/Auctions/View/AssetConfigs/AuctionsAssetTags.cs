/*
 * Asset tag strings for the auction screens, each formed from the prefix auctions_ plus a
 * snake-case screen name; All is auctions_all, and the tags are matched by their exact text.
 */
namespace BRITEVEX.Auctions.View.AssetConfigs
{
    public static class AuctionsAssetTags
    {
        public const string All = "auctions_all";

        public const string Introduction = "auctions_introduction";

        public const string Curtains = "auctions_curtains";

        public const string Welcome = "auctions_welcome";

        public const string Challenge = "auctions_challenge";

        public const string Inventory = "auctions_inventory";

        public const string ItemReceived = "auctions_item_received";

        public const string Widget = "auctions_widget";

        public const string MainScreen = "auctions_main_screen";

        /// <summary>
        /// The value is auctions_cash_or_smash, without the Offer of the member name.
        /// </summary>
        public const string CashOrSmashOffer = "auctions_cash_or_smash";

        public const string WinningScreen = "auctions_winning_screen";

        public const string TraderStatus = "auctions_trader_status";

        public const string Generic = "auctions_generic";

        public const string Info = "auctions_info"; 
    }
}
