/*
 * Immutable reward description for one row: coins text, upper and bottom custom image URLs, and
 * SKU image URLs. The scroll row reads the bottom image, then the first SKU URL, then the coins
 * text, in that priority. Empty holds empty strings and an empty array, so a row given it shows
 * points only.
 */
namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View.Scroll
{
    public class TournamentsClanRewardScrollViewData
    {
        public static readonly TournamentsClanRewardScrollViewData Empty = 
            new TournamentsClanRewardScrollViewData(string.Empty, string.Empty, string.Empty, 
                System.Array.Empty<string>());
        
        public string CoinsAmountFormatted { get; }

        public  string CustomUpperImageUrl { get; }
        
        public string CustomBottomImageUrl { get; }
        
        public string [] SkuImagesUrls { get; }

        public TournamentsClanRewardScrollViewData(string coinsAmountFormatted,
            string customUpperImageUrl,
            string customBottomImageUrl,
            string[] skuImagesUrls)
        {
            CoinsAmountFormatted = coinsAmountFormatted;
            CustomUpperImageUrl = customUpperImageUrl;
            CustomBottomImageUrl = customBottomImageUrl;
            SkuImagesUrls = skuImagesUrls;
        }
    }
}
