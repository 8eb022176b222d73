// Opens the ask screen of the feature picked in the wall's trade container: the feature's own ask command (by the
// feature the ask info names).
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.API.WallTrade.Models;
using BRITEVEX.Wall.WallTrade;
using XLog;

namespace BRITEVEX.Wall.Main.Command
{
    public class WallOpenFeatureForAskCommand : IWallOpenFeatureForAskCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(WallOpenFeatureForAskCommand));

        private readonly IEnumerable<IOpenWallFeatureAskScreenCommand> _askScreenCommands;
        private readonly IWallTradeConvertor _convertor;

        public WallOpenFeatureForAskCommand(IEnumerable<IOpenWallFeatureAskScreenCommand> askScreenCommands, IWallTradeConvertor convertor)
        {
            _askScreenCommands = askScreenCommands;
            _convertor = convertor;
        }

        public Task Execute(IFeatureAskModelInfo featureAskModelInfo, ControllerBase controller, IViewContext viewContext)
        {
            if (!(featureAskModelInfo is WallTradeFeatureAskInfoModel info) || !_convertor.TryParseName(info.FeatureName, out GameFeature feature))
            {
                Log.Error("The feature to ask for is not one the wall trade supports.");
                return Task.CompletedTask;
            }

            var command = _askScreenCommands.FirstOrDefault(askCommand => askCommand.Feature == feature);
            if (command == null)
            {
                Log.Error($"No ask screen for the feature {feature}.");
                return Task.CompletedTask;
            }

            return command.Execute(featureAskModelInfo, controller, viewContext);
        }
    }
}
