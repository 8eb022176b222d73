using Autofac;
using EventBus.Extensions.Commands;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.SlotoCards.API.Gallery;
using BRITEVEX.SlotoCards.API.Service;
using BRITEVEX.SlotoCards.API.Storage;
using BRITEVEX.SlotoCards.Command;
using BRITEVEX.SlotoCards.Controller;
using BRITEVEX.SlotoCards.MainGallery.Model;
using BRITEVEX.SlotoCards.MainGallery.Service;
using BRITEVEX.SlotoCards.MainGallery.Storage;
using BRITEVEX.SlotoCards.Model;
using BRITEVEX.SlotoCards.Service;
using BRITEVEX.SlotoCards.WallTrade.Provider;
using BRITEVEX.SlotoCards.WildCard.Command;
using BRITEVEX.Wall.API.WallTrade;

#pragma warning disable 618

namespace BRITEVEX.SlotoCards.Bootstrap
{
    /// <summary>
    /// The legacy (v1) card album: its album collection, archive and tradables services over the collectibles server,
    /// the bus commands SlotoCardsV2 asks of it, its wild mini-game controller, its albums (over SlotoCardsV2's album calls) and
    /// its wall-trade support with the names and counts of its cards.
    /// </summary>
    public class SlotoCardsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SlotoCardsStarter>().As<IFeatureModuleStartable>().SingleInstance();
            builder.RegisterType<SlotoCardsWildMiniGameController>().ExternallyOwned();
            builder.RegisterType<RunSlotoCardsSingleWildMiniGameCommand>();

            // Album collection: one cache a session, shared by the gallery's callers.
            builder.RegisterType<GalleryApi>().As<IGalleryApi>();
            builder.RegisterType<AlbumCollectionBuilder>();
            builder.RegisterType<GalleryService>().As<IGalleryService>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<GalleryAlbumsStorage>().As<IGalleryAlbumsStorage>().As<IGalleryStorageMutable>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            // The archive is the one SlotoCardsV2 asks ("archive"); its cache lives for the session.
            builder.RegisterType<BRITEVEX.SlotoCardsV2.Album.Archive.Interactor.ArchiveService>().As<BRITEVEX.SlotoCards.API.IArchiveApi>();
            builder.RegisterType<BRITEVEX.SlotoCards.Service.ArchiveService>().As<IArchiveService>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            // The tradables call is SlotoCardsV2's ("tradables").
            builder.RegisterType<BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Service.CardsTradableService>()
                .As<BRITEVEX.SlotoCards.API.ISlotoCardsTradablesApi>();
            builder.RegisterType<SlotoCardsTradablesModelBuilder>();
            builder.RegisterType<SlotoCardsTradablesService>().As<ISlotoCardsTradablesService>();

            // Cards given to a friend (the gift coupons' card popup) go by SlotoCardsV2's "giftCard" call.
            builder.RegisterType<BRITEVEX.SlotoCardsV2.Album.SendGift.Common.CardsSendGiftCommand>()
                .As<BRITEVEX.SlotoCards.API.API.ICollectiblesApi>();

            builder.RegisterType<SlotoCardsCommandsBinder>().AsSelf().As<IEventBusCommandsBinder>().SingleInstance();
            builder.RegisterType<HasArchivedAlbumsEventBusCommand>();
            builder.RegisterType<PreloadArchivedAlbumsEventBusCommand>();

            builder.RegisterType<CollectiblesAlbumService>().As<ICollectiblesAlbumService>();
            builder.RegisterType<WallTradeSupportSlotoCardsProvider>().As<IWallTradeSupportFeatureProvider>();
            builder.RegisterType<SlotoCardsWallTradeStatusInfoProvider>().As<IWallTradeStatusInfoProvider>();
            builder.RegisterType<SlotoCardsWallTradeItemInfoProvider>().As<IWallTradeItemInfoProvider>();
        }
    }
}
