// A feature's button in the wall's trade container: its image and title, when the player may ask next and when the
// feature's trade ends (DateTime.MaxValue: never), and the task that loads its art (true when loaded).
using System;
using System.Threading.Tasks;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Wall.Model.Trade
{
    public class WallTradeContainerFeatureModel
    {
        public static readonly WallTradeContainerFeatureModel Empty = new WallTradeContainerFeatureModel(default(GameFeature),
            string.Empty, string.Empty, DateTime.MinValue, DateTime.MinValue, Task.FromResult(false));

        public WallTradeContainerFeatureModel(GameFeature feature, string imageUrl, string tittleText, DateTime nextAskTimestamp,
            DateTime featureExpirationDate, Task<bool> loadAssetsTask)
        {
            Feature = feature;
            ImageUrl = imageUrl;
            TittleText = tittleText;
            NextAskTimestamp = nextAskTimestamp;
            FeatureExpirationDate = featureExpirationDate;
            LoadAssetsTask = loadAssetsTask;
        }

        public GameFeature Feature { get; }

        public string ImageUrl { get; }

        public string TittleText { get; }

        public DateTime NextAskTimestamp { get; }

        public DateTime FeatureExpirationDate { get; }

        public Task<bool> LoadAssetsTask { get; }
    }
}
