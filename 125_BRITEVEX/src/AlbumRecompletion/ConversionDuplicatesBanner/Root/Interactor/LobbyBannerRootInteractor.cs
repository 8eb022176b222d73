/*
 * Watches for conversion-duplicates updates while the lobby banner is shown. After
 * MonitorConversionUpdates subscribes to the ConversionDuplicatesUpdated event, each event
 * re-queries conversion availability, and when conversion is no longer available the banner
 * message's expiration is set to the current UTC time. Dispose removes the subscription.
 */
using System;
using EventBus;
using BRITEVEX.AlbumRecompletion.API.LobbyBanner;
using EventBus.Extensions;
using SF.Common.Time;
using BRITEVEX.AlbumRecompletion.API.ConversionDuplicates;
using Monosyne.Ext;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.Command;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Root.Interactor
{
    internal class LobbyBannerRootInteractor : ILobbyBannerRootInteractor, IDisposable
    {
        private readonly IGetConversionAvailabilityCommand _conversionAvailabilityCommand;
        private readonly IDateTimeService _dateTimeService;
        private readonly ILobbyBannerContext _bannerContext;
        private IDisposable _conversionUpdatedSub;
        private readonly IEventBusSubscriber _eventBusSubscriber;

        public LobbyBannerRootInteractor(
            IGetConversionAvailabilityCommand conversionAvailabilityCommand,
            IDateTimeService dateTimeService, 
            IEventBusSubscriber eventBusSubscriber, 
            ILobbyBannerContext bannerContext)
        {
            _dateTimeService = dateTimeService;
            _conversionAvailabilityCommand = conversionAvailabilityCommand;
            _eventBusSubscriber = eventBusSubscriber;
            _bannerContext = bannerContext;
        }

        public void MonitorConversionUpdates()
        {
           // The subscription handle is kept so Dispose can end it.
           _conversionUpdatedSub = _eventBusSubscriber.SubscribeSimple("BRITEVEX.AlbumRecompletion" , "ConversionDuplicatesUpdated", OnConversionUpdated);
        }

        public void Dispose()
        {
            _conversionUpdatedSub.DisposeIfNotNull();
            _conversionUpdatedSub = null;
        }

        private async void OnConversionUpdated()
        {
            var getConversionInfoParams = new GetConversionDuplicatesInfoContext(-1);
            var newConversionInfo = await _conversionAvailabilityCommand.Execute(getConversionInfoParams);
            // A null result leaves the expiration unchanged, as does a result that still reports
            // conversion as available.
            if (newConversionInfo != null)
            {
                if (!newConversionInfo.ConversionAvailable)
                {
                    // Setting the expiration to the current time marks the banner message as
                    // already expired.
                    _bannerContext.InAppMessage.Expiration = _dateTimeService.UtcNow();
                }
            }
        }
    }
}
