/*
 * Event-bus entry point for starting the conversion flow. When the AlbumRecompletionV2 feature is
 * off it sets Result to false. Otherwise it runs IStartConversionDuplicatesCommand and publishes
 * that command's boolean result.
 */
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.AlbumRecompletion.API.ConversionDuplicates;
using BRITEVEX.Segmentation.API;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.Command
{
    internal class StartConversionDuplicatesEventBusCommand : EventBusCommand<IConversionDuplicatesContext>
    {
        private readonly IFeatureProvider _featureProvider;
        private readonly IStartConversionDuplicatesCommand _internalCommand;

        public StartConversionDuplicatesEventBusCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            IFeatureProvider featureProvider,
            IStartConversionDuplicatesCommand internalCommand) : base(responseWithTopic, busService)
        {
            _featureProvider = featureProvider;
            _internalCommand = internalCommand;
        }

        protected override async Task ProcessCommand(IConversionDuplicatesContext context)
        {
            // Unlike the availability command, only this one flag is checked here;
            // CollectiblesStorageService is not consulted.
            if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.AlbumRecompletionV2))
            {
                Result = false;
                return;
            }

            // Result carries whatever the internal command yields, including its false for a
            // missing or dead view context.
            var result = await _internalCommand.Execute(context);
            Result = result;
        }
    }
}
