/*
 * Event bus handler that answers availability queries for the wheel game. The feature flag is
 * checked on every request. When the flag is off, the reply is an info object built from false,
 * false and 0, and the availability command is never called. Otherwise the awaited command result
 * becomes the reply.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.Segmentation.API;
using BRITEVEX.WheelOfStarsV2.Api.Context;
using BRITEVEX.WheelOfStarsV2.Api.Model;
using BRITEVEX.WheelOfStarsV2.Root.Command;

namespace BRITEVEX.WheelOfStarsV2.Bootstrap.Command
{
    internal class GetWOSAvailabilityEventBusCommand : EventBusCommand<IWOSAvailabilityContext>
    {
        private readonly IGetWOSAvailabilityCommand _getWosAvailabilityCommand;
        private readonly IFeatureProvider _featureProvider;

        public GetWOSAvailabilityEventBusCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            IFeatureProvider featureProvider,
            IGetWOSAvailabilityCommand getWosAvailabilityCommand)
            : base(responseWithTopic, busService)
        {
            _featureProvider = featureProvider;
            _getWosAvailabilityCommand = getWosAvailabilityCommand;
        }

        protected override async Task ProcessCommand(IWOSAvailabilityContext context)
        {
            if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.WheelOfStarsV2))
            {
                Result = new WOSAvailabilityInfo(false, false, 0);
                return;
            }

            // An exception from the command propagates out of ProcessCommand instead of producing
            // a default reply.
            WOSAvailabilityInfo result = await _getWosAvailabilityCommand.Execute(context);
            Result = result;
        }
    }
}
