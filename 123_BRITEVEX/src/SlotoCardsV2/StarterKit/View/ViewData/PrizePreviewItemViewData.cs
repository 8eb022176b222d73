/*
 * Carries one prize card's image URL and count, which SetCards reads to build each card.
 */
namespace BRITEVEX.SlotoCardsV2.StarterKit.View.ViewData
{
    public class PrizePreviewItemViewData
    {
        public PrizePreviewItemViewData(string imageUrl, int count)
        {
            ImageUrl = imageUrl;
            Count = count;
        }

        public string ImageUrl { get; }
        public int Count { get; }
    }
}
