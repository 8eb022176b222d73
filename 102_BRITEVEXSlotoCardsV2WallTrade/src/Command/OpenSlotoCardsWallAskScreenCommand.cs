/*
 * Opens the wall ask screen for the card feature and waits until it closes. Execute checks that
 * the feature is enabled, builds the presentation from a new context and awaits the task from
 * Observe. A registration on the controller's stop token disposes the presentation if it is still
 * running. Feature reports TradeArena to the wall trade side.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.WallTrade.Bootstrap;
using BRITEVEX.SlotoCardsV2.WallTrade.Context;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.API.WallTrade.Models;
using XLog;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Command
{
    public class OpenSlotoCardsWallAskScreenCommand : IOpenWallFeatureAskScreenCommand, IWallTradeFeatureProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(OpenSlotoCardsWallAskScreenCommand));
        private readonly ISlotoCardsWallAskBuilder _builder;
        private readonly IFeatureProvider _featureProvider;

        public OpenSlotoCardsWallAskScreenCommand(
            ISlotoCardsWallAskBuilder builder,
            IFeatureProvider featureProvider)
        {
            _builder = builder;
            _featureProvider = featureProvider;
        }

        public async Task Execute(IFeatureAskModelInfo featureAskModelInfo, ControllerBase controller, SF.Common.UI.IViewContext viewContext)
        {
            var featureId = GameFeatureString.SlotoCardsV2;
            // When the feature is off, an error is logged and nothing is built, so the call
            // returns at once.
            if (!_featureProvider.IsFeatureIdEnabled(featureId))
            {
                Log.Error($"SlotoCardsWallAskScreen called, but feature:{featureId} is turned off. Return.");
                return;
            }

            Log.Info("Start opening SlotoCardsWallAskScreen");

            var context = new SlotoCardsWallAskContext(featureAskModelInfo, viewContext);
            var feature = _builder.Build(context);
            // The task is taken before the stop registration so the callback can check whether the
            // screen has already finished.
            var featureTask = feature.Observe();
            var stopTokenSubscription = controller.StopToken.Register(() =>
            {
                KillPresentation(feature, featureTask);
            });

            try
            {
                await featureTask;
            }
            finally
            {
                // Disposing in finally ends the stop registration even if the presentation task
                // faults, so a later stop cannot dispose a finished screen.
                stopTokenSubscription.Dispose();
            }
            Log.Info("SlotoCardsWallAskScreen closed.");
        }

        private void KillPresentation(System.IDisposable feature, Task featureTask)
        {
            // A completed screen needs no disposal, so a stop after it closes only does nothing.
            if (featureTask.IsCompleted)
                return;

            Log.Info($"SlotoCardsWallAskScreen closing by parent Controller token");
            feature.Dispose();
        }

        public GameFeature Feature => GameFeature.TradeArena;
    }
}
