/*
 * Event-bus entry point for the availability query. It sets Result to NotAvailable unless both the
 * CollectiblesStorageService and AlbumRecompletionV2 features are enabled. Otherwise it delegates
 * to IGetConversionAvailabilityCommand and publishes that command's result.
 */
using EventBus;
using EventBus.Extensions.Commands;
using Linq.Extras;
using BRITEVEX.AlbumRecompletion.API.ConversionDuplicates;
using BRITEVEX.Segmentation.API;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.Command
{
    internal class GetConversionAvailabilityEventBusCommand : EventBusCommand<GetConversionDuplicatesInfoContext>
    {
        private readonly IFeatureProvider _featureProvider;
        private readonly IGetConversionAvailabilityCommand _internalCommand;

        public GetConversionAvailabilityEventBusCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            IFeatureProvider featureProvider,
            IGetConversionAvailabilityCommand internalCommand) : base(responseWithTopic, busService)
        {
            _featureProvider = featureProvider;
            _internalCommand = internalCommand;
        }

        protected override async Task ProcessCommand(GetConversionDuplicatesInfoContext context)
        {
            // Both flags must be on. If either is off, the internal command is never called, so no
            // album lookup or service request happens.
            if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.CollectiblesStorageService) ||
                !_featureProvider.IsFeatureIdEnabled(GameFeatureString.AlbumRecompletionV2))
            {
                Result = ConversionAvailabilityInfo.NotAvailable;
                return;
            }

            var result = await _internalCommand.Execute(context);
            // Result is assigned only after the awaited call returns; an exception from that call
            // propagates before Result is set.
            Result = result;
        }
    }
}
