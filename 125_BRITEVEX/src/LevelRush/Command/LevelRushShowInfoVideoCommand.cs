/*
 * Opens the Level Rush feature info video by sending the "FeatureInfo"/"ShowFeatureInfoVideo"
 * command. The asset is named by a fixed id and name, and the stop token and a child of the
 * caller's view context are passed along.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus.Extensions;
using SF.Common.UI;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Events.FeatureInfo;

namespace BRITEVEX.LevelRush.Command
{
    public class LevelRushShowInfoVideoCommand
    {
        public const string LevelRushInfoVideoAssetId = "31";
        public const string LevelRushInfoVideoAssetName = "infoVideoUrl";

        private readonly GenericCommandProxy _genericCommandProxy;

        public LevelRushShowInfoVideoCommand(GenericCommandProxy genericCommandProxy)
        {
            _genericCommandProxy = genericCommandProxy;
        }

        public Task ShowVideoPopup(CancellationToken stopToken, IViewContext viewContext)
        {
            // Each call builds a new child of the caller's view context and hands it to the
            // command inside the params.
            var feaParams = new ShowFeatureInfoParams(
                new FeatureAssetInfo(LevelRushInfoVideoAssetId, LevelRushInfoVideoAssetName),
                true,
                stopToken, viewContext.CreateChild());

            // The returned task completes when the proxied command does. The info popup controller
            // awaits it before re-enabling its info button.
            return _genericCommandProxy.Execute<ShowFeatureInfoParams>(
                "FeatureInfo",
                "ShowFeatureInfoVideo",
                feaParams);
        }
    }
}
