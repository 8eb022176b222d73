// Records that the player opened a feature's ask from the wall's trade container (the log's analytics line).
using BRITEVEX.Segmentation.API;
using XLog;

namespace BRITEVEX.Wall.Main.Command
{
    public class WallOpenTradeFeatureAnalyticsCommand : IWallOpenTradeFeatureAnalyticsCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(WallOpenTradeFeatureAnalyticsCommand));

        public void Execute(GameFeature feature)
        {
            Log.Info($"Wall trade: ask opened for {feature}");
        }
    }
}
