/*
 * Central store of auction asset names. The plain constants name fixed assets. The templates carry
 * "{traderLevel}" or "{skuUniqueId}", which AuctionsAssetsFormatter fills in. The list properties
 * group the names the loader configuration gives to each flow.
 */
namespace BRITEVEX.Auctions.View.AssetConfigs
{
    public static class AuctionsDynamicAssetsComposer
    {
        public const string LobbyIcon = "lobby_icon";
        public const string ChallengeItemName = "challenge_item_name";
        public const string ChallengeItemImage = "challenge_item_image";
        public const string ChallengeItemBackground = "challenge_item_background";
        public const string ChallengeItemRarityColor = "challenge_item_rarity_color";
        public const string ChallengeItemRarityName = "challenge_item_rarity_name";
        public const string MainScreenBackgroundTemplate = "main_screen_background_{traderLevel}";
        public const string MainScreenPodiumTemplate = "main_screen_podium_{traderLevel}";
        public const string SkuRewardTemplate = "sku_reward_{skuUniqueId}";
        private const string InfoPageTemplate = "info_page_{0}";

        /// <summary>
        /// Expression-bodied, so each read returns a fresh array and callers cannot change a shared
        /// list.
        /// </summary>
        public static string[] MainScreenAssets => new[]{ MainScreenBackgroundTemplate, MainScreenPodiumTemplate };
        public static string[] ChallengePopupOptionalTextAssets => new[] { ChallengeItemRarityColor, ChallengeItemRarityName };
        public static string[] ItemReceivedFlowImages => new[] {ChallengeItemImage, ChallengeItemBackground, MainScreenBackgroundTemplate, MainScreenPodiumTemplate};

        public static string[] GetInfoPagesList(int count = 0)
        {
            // A count of 0 (the default) means six pages; a negative count makes the array
            // creation throw OverflowException.
            var length = count == 0 ? 6 : count;  
            var pages = new string[length];

            // Page numbers start at 1, so count 3 yields "info_page_1", "info_page_2",
            // "info_page_3".
            for (int i = 0; i < length; i++)
            {
                pages[i] = GetInfoPage(i + 1);
            }

            return pages;
        }

        public static string GetInfoPage(int number)
        {
            // These Ids are also the node Ids that AuctionsInfoPopup gives its pages and matches
            // in ShowPage.
            return string.Format(InfoPageTemplate, number);
        }
    }
}
