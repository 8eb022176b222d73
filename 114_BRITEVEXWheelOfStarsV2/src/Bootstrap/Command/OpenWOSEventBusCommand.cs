/*
 * Event bus handler that opens the wheel game. When the feature flag is off, it replies false
 * without calling the recover-and-open command. Otherwise it replies with that command's boolean
 * result.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.Segmentation.API;
using BRITEVEX.WheelOfStarsV2.API.Context;
using BRITEVEX.WheelOfStarsV2.Root.Command;

namespace BRITEVEX.WheelOfStarsV2.Bootstrap.Command
{
    internal class OpenWOSEventBusCommand : EventBusCommand<IWOSContext>
    {
        private readonly ITryRecoverAndOpenWOSCommand _openWOSCommand;
        private readonly IFeatureProvider _featureProvider;

        public OpenWOSEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IFeatureProvider featureProvider, ITryRecoverAndOpenWOSCommand openWOSCommand) : base(responseWithTopic, busService)
        {
            _featureProvider = featureProvider;
            _openWOSCommand = openWOSCommand;
        }

        protected override async Task ProcessCommand(IWOSContext context)
        {
            if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.WheelOfStarsV2))
            {
                Result = false;
                return;
            }

            // A false reply can mean either a disabled feature or a command that returned false;
            // exceptions propagate instead of becoming false.
            bool result = await _openWOSCommand.Execute(context);
            Result = result;
        }
    }
}
