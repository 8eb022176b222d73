/*
 * Registers the album's common services in an Autofac container builder. The Shiny registrations
 * come first, followed by loaders and commands, state and config builders, providers, album and
 * gallery services, and one request command. No lifetime is given, so each registration uses
 * Autofac's default of a new instance per resolution. The album and gallery services each pair a
 * concrete service and a storage service with a decorator, and only the decorator is exposed as
 * the public interface.
 */
using Autofac;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.SlotoCardsV2.Album.Common.Command;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Common.Loader;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Service;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Builders;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Bootstrap;
using BRITEVEX.SlotoCardsV2.Contracts;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Bootstrap
{
	public static class AlbumCommonConfiguration
    {
        public static void ConfigureBuilder(Autofac.ContainerBuilder builder)
        {
            // The Shiny registrations are added first; where a later line registers the same
            // service, Autofac resolves the last registration by default.
            ShinyConfiguration.ConfigureBuilder(builder);
            
            builder.RegisterType<AlbumInfoProvider>().As<IAlbumInfoProvider>();
            
            builder.RegisterType<CardsReceivedCommon.Interactor.MergedAceChallengeConfig>().As<CardsReceivedCommon.Interactor.IMergedAceChallengeConfig>();

            // LoadAlbumCommand is exposed under two interfaces, and without a shared lifetime each
            // resolution through either interface creates its own instance.
            builder.RegisterType<LoadAlbumCommand>().As<ILoadAlbumCommand>().As<IExternalAlbumLoader>();
            builder.RegisterType<SetsInfoLoader>().As<ISetsInfoLoader>();
            builder.RegisterType<LoadAlbumsInfoCommand>().As<ILoadAlbumsInfoCommand>();
            builder.RegisterType<LoadCurrentAlbumCommand>().As<ILoadCurrentAlbumCommand>();
            builder.RegisterType<LoadExtraRewardsAssetsAssetsCommand>().As<ILoadExtraRewardsAssetsCommand>();
            builder.RegisterType<GetExtendedCardsInfoCommand>().As<IGetExtendedCardsInfoCommand>();
            builder.RegisterType<LoadShinyAlbumCommand>().As<ILoadShinyAlbumCommand>();
            builder.RegisterType<GetAlbumInfoCommand>().As<IGetAlbumInfoCommand>();
            
            builder.RegisterType<AlbumConfigBuilder>().As<IAlbumConfigBuilder>();
            builder.RegisterType<AlbumRewardBuilder>().As<IAlbumRewardBuilder>();
            builder.RegisterType<AlbumStateBuilder>().As<IAlbumStateBuilder>();
            builder.RegisterType<StorageAlbumsBuilder>().As<IStorageAlbumsBuilder>();
            builder.RegisterType<ShinyRegularAlbumStateBuilder>().As<IShinyRegularAlbumStateBuilder>();
            builder.RegisterType<ShinyShinyAlbumStateBuilder>().As<IShinyShinyAlbumStateBuilder>();
            builder.RegisterType<AlbumCollectionBuilder>().As<IAlbumCollectionBuilder>();
            
            builder.RegisterType<CardsInfoDtoProvider>().As<ICardsInfoDtoProvider>();
            builder.RegisterType<SetImagesUrlProvider>().As<ISetImagesUrlProvider>();

            // These two are registered only under their concrete types, so they are never returned
            // for IAlbumService, which resolves to AlbumServiceDecorator.
            builder.RegisterType<AlbumService>();
            builder.RegisterType<AlbumStorageService>();
            builder.RegisterType<AlbumStorageStateAggregator>().As<IAlbumStorageStateAggregator>();
            builder.RegisterType<AlbumServiceDecorator>().As<IAlbumService>();
            
            // The gallery follows the same split: only GalleryServiceDecorator is returned for
            // IGalleryService, while the concrete service and storage service resolve by type
            // alone.
            builder.RegisterType<GalleryService>();
            builder.RegisterType<GalleryStorageService>();
            builder.RegisterType<GalleryServiceDecorator>().As<IGalleryService>();

            builder.RegisterType<LimitedCardsService>().As<ILimitedCardsService>();
            
            builder.RegisterType<AlbumToCollectionMapping>().As<IAlbumToCollectionMapping>();
            builder.RegisterType<AlbumDynamicAssetsProvider>().As<IAlbumDynamicAssetsProvider>();
            // CardTypeConverter likewise resolves only by its concrete type.
            builder.RegisterType<CardTypeConverter>();
            builder.RegisterType<AlbumRewardProvider>().As<IAlbumRewardProvider>();
            builder.RegisterType<AlbumUrlResolver>().As<IAlbumUrlResolver>();
            
            // Binds GetAlbumStateAndConfigRequest and its response to
            // GetAlbumStateAndConfigCommand under the two given string keys, through the
            // RegisterCommand extension from the event-bus request-command library.
            builder.RegisterCommand<GetAlbumStateAndConfigRequest, AlbumStateAndConfigResponse,
                GetAlbumStateAndConfigCommand>("BRITEVEX.SlotoCardsV2", "GetAlbumStateAndConfig");
        }
    }
}
