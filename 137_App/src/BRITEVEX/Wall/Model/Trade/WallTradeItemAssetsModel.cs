// A trade feature's art for the wall's trade container: its image and title.
namespace BRITEVEX.Wall.Model.Trade
{
    public class WallTradeItemAssetsModel
    {
        public static readonly WallTradeItemAssetsModel Empty = new WallTradeItemAssetsModel(string.Empty, string.Empty);

        public WallTradeItemAssetsModel(string imageUrl, string title)
        {
            ImageUrl = imageUrl;
            Title = title;
        }

        public string ImageUrl { get; }

        public string Title { get; }
    }
}
