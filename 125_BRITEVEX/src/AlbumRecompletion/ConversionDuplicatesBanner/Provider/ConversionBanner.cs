/*
 * Supplies the conversion-duplicates lobby banner. ConversionBannerProvider accepts a message
 * whose action is ConversionDuplicatesBanner and creates a fresh ConversionBanner, which the
 * caller then sets up with InitBanner. Setup checks the AlbumRecompletionV2 feature, queries
 * conversion availability, sets the message expiration from the returned conversion time and
 * builds the banner presentation into the banner's own container node. It yields false when the
 * feature is off, the query returns null or reports conversion unavailable, the token is
 * cancelled, or an exception occurs; Dispose tears down the presentation and then the container
 * node.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Bootstrap;
using BRITEVEX.InApp.API.Common;
using BRITEVEX.Segmentation.API;
using SF.Common;
using Monosyne.Async;
using BRITEVEX.AlbumRecompletion.API.ConversionDuplicates;
using BRITEVEX.AlbumRecompletion.API.LobbyBanner;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Viper;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.Command;
using SF.Common.Time;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Provider
{
    internal class ConversionBanner: ILobbyBanner, IDisposable
    {
        /// <summary>
        /// Stays null until InitInternal succeeds; Dispose allows for the null case.
        /// </summary>
        private PresentationRoot _presentationRoot;
        private readonly ILobbyBannerBuilder _builder;
        private readonly IFeatureProvider _featureProvider;
        private readonly IGetConversionAvailabilityCommand _conversionAvailabilityCommand;
        private readonly IDateTimeService _dateTimeService;
        private ContainerNode _containerNode;

        public ConversionBanner(
            ILobbyBannerBuilder builder, 
            Game game, 
            IFeatureProvider featureProvider,
            IGetConversionAvailabilityCommand conversionAvailabilityCommand,
            IDateTimeService dateTimeService)
        {
            _builder = builder;
            _dateTimeService = dateTimeService;
            _featureProvider = featureProvider;
            _conversionAvailabilityCommand = conversionAvailabilityCommand;
            // The container node exists from construction so Node can be handed out before
            // initialization; the presentation is later built into it.
            _containerNode = new ContainerNode(game);
        }

        public AbstractNode Node => _containerNode;
        
        public Task<bool> InitBanner(UserMessageModel message, CancellationToken cancellationToken)
        {
            // An exception thrown during initialization is swallowed and reported as a false
            // result.
            return Observable.FromAsync(() => InitInternal(message, cancellationToken)).Catch(_ => { }, false, cancellationToken);
        }

        private async Task<bool> InitInternal(UserMessageModel message, CancellationToken cancellationToken)
        {
            if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.AlbumRecompletionV2))
            {
                return false;
            }

            var conversionInfoParams = new GetConversionDuplicatesInfoContext(-1);
            var conversionAvailabilityInfo = await _conversionAvailabilityCommand.Execute(conversionInfoParams);

            // Cancellation is checked only after the availability query returns, so the query
            // itself still runs to completion.
            if (cancellationToken.IsCancellationRequested 
                || conversionAvailabilityInfo is null
                || !conversionAvailabilityInfo.ConversionAvailable)
            {
                return false;
            }
            
            // ConversionTime is taken as milliseconds: for example 90000 gives an expiration 90
            // seconds after the current UTC time.
            var expirationTime = _dateTimeService.UtcNow() + TimeSpan.FromMilliseconds(conversionAvailabilityInfo.ConversionTime);
            
            // The expiration is written onto the message passed in, so the caller's message object
            // carries the new value.
            message.Expiration = expirationTime;
            
            var bannerContext = new LobbyBannerContext(
                _containerNode,
                message,
                conversionAvailabilityInfo);

            _presentationRoot = _builder.Build(bannerContext);
            return true;
        }

        public void Dispose()
        {
            // The presentation is disposed before the container node it was built into.
            _presentationRoot.DisposeIfNotNull();
            _presentationRoot = null;
            _containerNode.DisposeIfNotNull();
        }
    }
    
    internal class ConversionBannerProvider : ILobbyBannerProvider
    {
        private readonly ILobbyBannerBuilder _builder;
        private readonly IFeatureProvider _featureProvider;
        private readonly IGetConversionAvailabilityCommand _conversionAvailabilityCommand;
        private readonly IDateTimeService _dateTimeService;
        private readonly Game _game;

        public ConversionBannerProvider(
            ILobbyBannerBuilder builder, 
            IFeatureProvider featureProvider, 
            IGetConversionAvailabilityCommand conversionAvailabilityCommand, 
            IDateTimeService dateTimeService, 
            Game game)
        {
            _builder = builder;
            _featureProvider = featureProvider;
            _conversionAvailabilityCommand = conversionAvailabilityCommand;
            _dateTimeService = dateTimeService;
            _game = game;
        }
        
        public Task<bool> CanProvideBanner(UserMessageModel message)
        {
            return Task.FromResult(message.Data.Action == MessageAction.ConversionDuplicatesBanner);
        }
        
        public Task<ILobbyBanner> CreateBanner(UserMessageModel message)
        {
            // Returns a new, uninitialized banner on each call; the message itself is not used
            // here.
            return Task.FromResult<ILobbyBanner>(new ConversionBanner(_builder, _game, _featureProvider, _conversionAvailabilityCommand, _dateTimeService));
        }
    }
}
