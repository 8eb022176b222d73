/*
 * Builds the dependency-injection registrations for the card-collection feature. Register takes
 * one Autofac ContainerBuilder and fills it with the feature's starter, controllers, storages,
 * presenters, interactors and event-bus commands. It passes the same builder to per-area
 * configuration helpers and to two private helpers, one for album skins and one for views. Nothing
 * is resolved here: the lifetimes chosen decide sharing later. SingleInstance types live once per
 * container, "Authenticated" types once per matching tagged scope, and the rest get a new instance
 * per resolve. Because Autofac uses the last registration of a service when one instance is
 * requested, the order of calls matters wherever two registrations expose the same service.
 */
using Autofac;
using EventBus.Events.Data;
using EventBus.Extensions.Commands;
using SF.Common.Time;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.SlotoCardsV2.Album.Album.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.Analytics;
using BRITEVEX.SlotoCardsV2.Album.Archive.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.BackgroundSound.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.Card.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View.External;
using BRITEVEX.SlotoCardsV2.Album.Card.Info.External.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.Card.Info.External.Command;
using BRITEVEX.SlotoCardsV2.Album.Card.Info.External.Root;
using BRITEVEX.SlotoCardsV2.Album.Card.Info.External.Root.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Command;
using BRITEVEX.SlotoCardsV2.Album.Common.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.Common.Command;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.SkinBuilder;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.SkinProvider;
using BRITEVEX.SlotoCardsV2.Album.History.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.History.Command;
using BRITEVEX.SlotoCardsV2.Album.History.Common.Service;
using BRITEVEX.SlotoCardsV2.Album.History.Popup.Interactor;
using BRITEVEX.SlotoCardsV2.Album.RecompletionV2;
using BRITEVEX.SlotoCardsV2.Album.Root.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.Root.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Root.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Rules.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Command;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Common.Storage;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Service;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Bootstrap;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Command;
using BRITEVEX.SlotoCardsV2.AceChallenge.Bootstrap;
using BRITEVEX.SlotoCardsV2.AceChallenge.View;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Bootstrap;
using BRITEVEX.SlotoCardsV2.AceMachine.Command;
using BRITEVEX.SlotoCardsV2.API.Card;
using BRITEVEX.SlotoCardsV2.API.Gallery;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Bootstrap;
using BRITEVEX.SlotoCardsV2.CardsReceived.Bootstrap;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Bootstrap;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Bootstrap;
using BRITEVEX.SlotoCardsV2.Common.Helper;
using BRITEVEX.SlotoCardsV2.Contracts;
using BRITEVEX.SlotoCardsV2.SetCompletion.Bootstrap;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Bootstrap;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Bootstrap;
using BRITEVEX.Viper.Extensions.Lifetime;

namespace BRITEVEX.SlotoCardsV2.Root.Bootstrap
{
    /// <summary>
    /// Holds no state, so Register can run against any builder. Running it twice on one builder
    /// would add every registration a second time.
    /// </summary>
    public class SlotoCardsV2Module : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // The starter is exposed only as IFeatureModuleStartable, not as its own type.
            // SingleInstance makes every resolve of that interface return one shared object for
            // the container's life.
            builder.RegisterType<SlotoCardsV2Starter>().As<IFeatureModuleStartable>().SingleInstance();
            // ExternallyOwned stops Autofac from disposing the controller when its scope ends.
            // With no lifetime set, each resolve builds a new controller, so the code that
            // resolves it is responsible for disposing it.
            builder.RegisterType<SlotoCardsV2Controller>().ExternallyOwned();

            // These four keep the default per-dependency lifetime, so each consumer gets its own
            // instance. DataViewBindingEx is resolvable only by its concrete type.
            builder.RegisterType<Overlay>().As<IOverlay>();
            builder.RegisterType<DelayWrapper>().As<IDelayWrapper>();
            builder.RegisterType<MessagingService>().As<IMessagingService>();
            builder.RegisterType<DataViewBindingEx>();
            
            // One registration exposes two interfaces, so consumers of IAlbumsStorage and
            // IAlbumsStorageMutable inside the same "Authenticated" scope share one object, and
            // writes through the mutable interface are seen by readers. Resolving either interface
            // outside a scope tagged "Authenticated" raises an Autofac exception instead of
            // creating a new copy.
            builder.RegisterType<AlbumsStorage>()
                .As<IAlbumsStorage>()
                .As<IAlbumsStorageMutable>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            // These helpers receive the same builder. If any of them registers a service that this
            // method registers again later, the later registration is the one returned for a
            // single resolve.
            CardConfiguration.Configure(builder);
            CardsReceivedAliveConfiguration.Configure(builder);
            CardsReceivedRegularScopeConfiguration.ConfigureModuleScope(builder);
            ClansCRSAliveConfiguration.Configure(builder);
            CardsReceivedAccumulationScopeConfiguration.ConfigureModuleScope(builder);

            builder.RegisterType<GalleryRootController>();
            builder.RegisterType<OpenGalleryCommand>().As<IOpenGalleryCommand>();
            // AsSelf plus As<IEventBusCommand> lets the command be injected by its concrete type
            // and also appear in any IEnumerable<IEventBusCommand>. That collection gathers every
            // command registered the same way in this method.
            builder.RegisterType<OpenGalleryEventBusCommand>().AsSelf().As<IEventBusCommand>();
            // Seven binders are registered directly in this method as IEventBusCommandsBinder:
            // gallery, history, gift, wild card, album common, card info and recompletion. Each is
            // SingleInstance, so an IEnumerable<IEventBusCommandsBinder> returns the same seven
            // objects every time.
            builder.RegisterType<GalleryCommandsBinder>().AsSelf().As<IEventBusCommandsBinder>().SingleInstance();
            builder.RegisterType<GalleryFeatureStorage>().As<IGalleryFeatureStorage>().SingleInstance();
            // AsSelf and the interface share one registration, but it has no lifetime, so each
            // resolve by either type still builds a separate GalleryBuilder.
            builder.RegisterType<GalleryBuilder>().AsSelf().As<IGalleryBuilder>();
            builder.RegisterType<GalleryRootPresenter>();
            builder.RegisterType<GalleryCompletedIterationPresenter>();
            builder.RegisterType<GalleryCompletedIterationInteractor>().As<IGalleryCompletedIterationInteractor>();
            // The aggregator is SingleInstance, so gallery presenters and interactors, which are
            // created fresh on each resolve, all see the same aggregator object.
            builder.RegisterType<GalleryEventAggregator>().As<IGalleryEventAggregator>().SingleInstance();
            builder.RegisterType<GalleryRootInteractor>().As<IGalleryRootInteractor>();
            builder.RegisterType<GalleryOpenSourceConverter>().As<IGalleryOpenSourceConverter>();
            
            builder.RegisterType<CardsHistoryCommandsBinder>().AsSelf().As<IEventBusCommandsBinder>().SingleInstance();
            builder.RegisterType<ShowHistoryEventBusCommand>().AsSelf().As<IEventBusCommand>();
            builder.RegisterType<ShowCardsHistoryCommand>().As<IShowHistoryCommand>();
            builder.RegisterType<CardsHistoryFeatureStorage>().As<ICardsHistoryFeatureStorage>().SingleInstance();
            builder.RegisterType<CardsHistoryBuilder>().As<ICardsHistoryBuilder>();
            builder.RegisterType<GetNewCardsStateCommand>().As<IGetNewCardsStateCommand>();
            builder.RegisterType<CardsHistoryStorageService>();
            // CardsHistoryService is registered only as its own type, while ICardsHistoryService
            // maps to CardsHistoryServiceDecorator. Code that injects the interface receives the
            // decorator; the plain service is reachable only by asking for its concrete class.
            builder.RegisterType<CardsHistoryService>();
            builder.RegisterType<CardsHistoryServiceDecorator>().As<ICardsHistoryService>();
            builder.RegisterType<RecentCardsStateBuilder>().As<IRecentCardsStateBuilder>();

            builder.RegisterType<CardsSendGiftCommandsBinder>().AsSelf().As<IEventBusCommandsBinder>().SingleInstance();
            builder.RegisterType<ShowCardsGiftDuplicatesEventBusCommand>().AsSelf().As<IEventBusCommand>();
            builder.RegisterType<GetTradableInfoEventBusCommand>().AsSelf().As<IEventBusCommand>();
            builder.RegisterType<ShowCardsGiftDuplicatesCommand>().As<IShowCardsGiftDuplicatesCommand>();
            builder.RegisterType<CheckGiftCardLimitEventBusCommand>().AsSelf().As<IEventBusCommand>();
            builder.RegisterType<CheckGiftCardLimitCommand>().As<ICheckGiftCardLimitCommand>();
            builder.RegisterType<GetTradableInfoCommand>().As<IGetTradableInfoCommand>();
            builder.RegisterType<CardsSendGiftFeatureStorage>().As<ICardsSendGiftFeatureStorage>().SingleInstance();
            builder.RegisterType<CardsSendGiftBuilder>().As<ICardsSendGiftBuilder>();
            builder.RegisterType<CardsTradableService>().As<ICardsTradableService>();
            // Like the feature storages, the stats storage is SingleInstance per container. Unlike
            // AlbumsStorage, its state is not dropped when an "Authenticated" scope is disposed.
            builder.RegisterType<GiftCardUserStatsStorage>().As<IGiftCardUserStatsStorage>().SingleInstance();

            builder.RegisterType<TradeController>();

            builder.RegisterType<WildCardCommandsBinder>().AsSelf().As<IEventBusCommandsBinder>().SingleInstance();
            builder.RegisterType<ShowWildCardEventBusCommand>().AsSelf().As<IEventBusCommand>();
            builder.RegisterType<ShowWildCardCommand>().As<IShowWildCardCommand>();
            builder.RegisterType<WildCardFeatureStorage>().As<IWildCardFeatureStorage>().SingleInstance();
            builder.RegisterType<WildCardBuilder>().As<IWildCardBuilder>();
            TutorialConfiguration.ConfigureModule(builder);
            builder.RegisterType<ShowAceMachineCommand>().As<IShowAceMachineCommand>();
            
            AceChallengeModuleConfiguration.ConfigureModule(builder);
            AceChallengeProgressScopeConfiguration.ConfigureModule(builder);
            
            builder.RegisterType<CurrentLifetimeScopeProvider>().As<ICurrentLifetimeScopeProvider>();
            // This uses the same "Authenticated" tagged lifetime as AlbumsStorage. There is one
            // manager per matching scope, it is disposed with that scope, and it cannot be
            // resolved outside one.
            builder
                .RegisterType<ExternalCardViewManager>()
                .As<IExternalCardViewManager>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<CardViewDataFactory>().As<ICardViewDataFactory>();
            
            builder.RegisterType<GetExpireTimeEventBusCommand>().AsSelf().As<IEventBusCommand>();
            builder.RegisterType<GetCurrentAndPendingAlbumsEventBusCommand>().AsSelf().As<IEventBusCommand>();
            builder.RegisterType<GetSetsConfigEventBusCommand>().AsSelf().As<IEventBusCommand>();
            builder.RegisterType<GetAlbumsByCollectionCommand>().AsSelf().As<IEventBusCommand>();
            // AlbumCommonBinder is another SingleInstance binder. The four commands above it join
            // the shared IEventBusCommand collection and can also be injected by their own types.
            builder.RegisterType<AlbumCommonBinder>().AsSelf().As<IEventBusCommandsBinder>().SingleInstance();
            AlbumCommonConfiguration.ConfigureBuilder(builder);
            
            builder.RegisterType<CardInfoRootController>();
            builder.RegisterType<ShowCardInfoEventBusCommand>().AsSelf().As<IEventBusCommand>();
            builder.RegisterType<ShowCardInfoCommand>().As<IShowCardInfoCommand>();
            builder.RegisterType<CardInfoCommandsBinder>().AsSelf().As<IEventBusCommandsBinder>().SingleInstance();
            builder.RegisterType<CardInfoFeatureStorage>().As<ICardInfoFeatureStorage>().SingleInstance();
            builder.RegisterType<CardInfoBuilder>().AsSelf().As<ICardInfoBuilder>();
            builder.RegisterType<CardInfoRootPresenter>();
            builder.RegisterType<CardStateInteractor>().As<ICardStateInteractor>();

            // This recompletion group follows the same pattern as the others: a SingleInstance
            // binder, a per-dependency command behind its interface, and a bus command also
            // registered by its own type.
            builder.RegisterType<AlbumRecompletionCommandsBinder>().AsSelf().As<IEventBusCommandsBinder>().SingleInstance();
            builder.RegisterType<StartNewIterationCommand>().As<IStartNewIterationCommand>();
            builder.RegisterType<StartNewIterationEventBusCommand>().AsSelf().As<IEventBusCommand>();

            BackgroundSoundSharedConfiguration.ConfigureBuilder(builder);
            
            // This registers a request on the event bus under the "BRITEVEX.SlotoCardsV2" /
            // "GetAbsentCardsForCurrentAlbum" pair. It takes no payload (UnitSerializable) and
            // answers with the absent-cards DTO. Callers elsewhere must use the same two strings.
            builder.RegisterCommand<
                UnitSerializable,
                GetAbsentCardsForCurrentAlbumResponseDto, 
                GetAbsentCardsForCurrentAlbumEventBusCommand>("BRITEVEX.SlotoCardsV2", "GetAbsentCardsForCurrentAlbum", null);
            // The RegisterCommand call above is the event-bus entry point. This line makes the
            // plain command injectable through IGetAbsentCardsForCurrentAlbumCommand for any code
            // that needs it without the bus.
            builder.RegisterType<GetAbsentCardsForCurrentAlbumCommand>().As<IGetAbsentCardsForCurrentAlbumCommand>();

            // Skins and views are registered after all feature groups.
            // ArchiveConfiguration.ConfigureGlobalBuilder is the last call on the builder, so its
            // registrations come after these.
            RegisterSkins(builder);
            RegisterViews(builder);
            
            ArchiveConfiguration.ConfigureGlobalBuilder(builder);
        }

        /// <summary>
        /// Registers nineteen skin builders, each as IAlbumSkinBuilder. An
        /// IEnumerable&lt;IAlbumSkinBuilder&gt; yields all of them in this order. A single
        /// IAlbumSkinBuilder resolves to ShinylandShinyAlbumSkinBuilder, the last one, unless a
        /// later call registers another. A new skin needs one more line here and no change to the
        /// provider registration.
        /// </summary>
        private static void RegisterSkins(ContainerBuilder builder)
        {
            // The provider is per-dependency, so each consumer gets a new provider; the skin
            // builders it receives are also created fresh.
            builder.RegisterType<AlbumSkinBuilderProvider>().As<IAlbumSkinBuilderProvider>();
            builder.RegisterType<WorldWideAlbumSkinBuilder>().As<IAlbumSkinBuilder>();
            builder.RegisterType<ShinyAlbumSkinBuilder>().As<IAlbumSkinBuilder>();
            builder.RegisterType<ShinyShinyAlbumSkinBuilder>().As<IAlbumSkinBuilder>();
            builder.RegisterType<ClansAlbumSkinBuilder>().As<IAlbumSkinBuilder>();
            builder.RegisterType<SlotoCityAlbumSkinBuilder>().As<IAlbumSkinBuilder>();
            builder.RegisterType<SlotoCityShinyAlbumSkinBuilder>().As<IAlbumSkinBuilder>();
            builder.RegisterType<TimeTravelingAlbumSkinBuilder>().As<IAlbumSkinBuilder>();
            builder.RegisterType<PrimeTimeAlbumSkinBuilder>().As<IAlbumSkinBuilder>();
            builder.RegisterType<PrimeTimeShinyAlbumSkinBuilder>().As<IAlbumSkinBuilder>();
            builder.RegisterType<CelebrationsAlbumSkinBuilder>().As<IAlbumSkinBuilder>();
            builder.RegisterType<CelebrationsShinyAlbumSkinBuilder>().As<IAlbumSkinBuilder>();
            builder.RegisterType<ZodiacAlbumSkinBuilder>().As<IAlbumSkinBuilder>();
            builder.RegisterType<AtlantisAlbumSkinBuilder>().As<IAlbumSkinBuilder>();
            builder.RegisterType<AtlantisShinyAlbumSkinBuilder>().As<IAlbumSkinBuilder>();
            builder.RegisterType<JungleAlbumSkinBuilder>().As<IAlbumSkinBuilder>();
            builder.RegisterType<CastleAlbumSkinBuilder>().As<IAlbumSkinBuilder>();
            builder.RegisterType<CastleShinyAlbumSkinBuilder>().As<IAlbumSkinBuilder>();
            builder.RegisterType<ShinylandAlbumSkinBuilder>().As<IAlbumSkinBuilder>();
            builder.RegisterType<ShinylandShinyAlbumSkinBuilder>().As<IAlbumSkinBuilder>();
        }

        /// <summary>
        /// Every view type here is registered by its concrete type with the default lifetime, so
        /// each resolve creates a new view object. The helper calls add each sub-area's views to
        /// the same builder.
        /// </summary>
        private static void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<AceChallengeProgressView>();
            builder.RegisterType<AceSpinIndicationAnimator>();
            builder.RegisterType<AceItButton>();
            // These album-set views are named in full. A using directive for a namespace such as
            // AlbumSetView, which holds a type of the same name, would make the short name
            // ambiguous.
            builder.RegisterType<BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.HeaderView.AlbumSetHeaderView>();
            builder.RegisterType<BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.AlbumSetView.AlbumSetView>();
            builder.RegisterType<BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.ItemView.AlbumSetItemView>();
            builder.RegisterType<BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.ItemsView.AlbumSetItemsView>();
            builder.RegisterType<BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.CardsView.ShinyAlbumSetCardsView>();
            builder.RegisterType<BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.CardsView.WorldwideAlbumSetCardsView>();
            // These sub-area view helpers run after the feature helpers called in Register have
            // already registered their module-level services on this builder.
            CardsReceivedAliveConfiguration.RegisterViews(builder);
            CardsReceivedRegularScopeConfiguration.RegisterViews(builder);
            ClansCRSAliveConfiguration.RegisterViews(builder);
            AlbumCompletedConfiguration.RegisterViews(builder);
            SetCompletionConfiguration.RegisterViews(builder);
            CardConfiguration.RegisterViews(builder);
            CardsHistoryConfiguration.RegisterViews(builder);
            AlbumConfiguration.RegisterViews(builder);
            TutorialConfiguration.ConfigureViews(builder);
            RulesConfiguration.ConfigureViews(builder);
            CardsSendGiftConfiguration.RegisterViews(builder);
            WildCardConfiguration.RegisterViews(builder);
            // ArchiveConfiguration is used twice. This call registers its views, and
            // ConfigureGlobalBuilder runs afterwards, at the end of Register, once these views are
            // already on the builder.
            ArchiveConfiguration.RegisterViews(builder);
        }
    }
}
