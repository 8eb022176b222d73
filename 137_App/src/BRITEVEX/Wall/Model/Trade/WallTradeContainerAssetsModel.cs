// The wall's trade container button art: up and pushed.
namespace BRITEVEX.Wall.Model.Trade
{
    public class WallTradeContainerAssetsModel
    {
        public static readonly WallTradeContainerAssetsModel Empty = new WallTradeContainerAssetsModel(string.Empty, string.Empty);

        public WallTradeContainerAssetsModel(string buttonUpUrl, string buttonPushedUrl)
        {
            ButtonUpUrl = buttonUpUrl;
            ButtonPushedUrl = buttonPushedUrl;
        }

        public string ButtonUpUrl { get; }

        public string ButtonPushedUrl { get; }
    }
}
