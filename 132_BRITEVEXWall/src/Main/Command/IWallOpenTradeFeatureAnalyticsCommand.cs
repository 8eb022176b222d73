/*
 * Analytics command for opening a trade feature, keyed by its game feature.
 */
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Wall.Main.Command
{
    public interface IWallOpenTradeFeatureAnalyticsCommand
    {
        void Execute(GameFeature feature);
    }
}
