/*
 * Builds the card-info feature as a presentation tree rooted at CardInfoRootPresenter, using the
 * parent lifetime scope and the thread environment's task scheduler. Configuration registers the
 * caller's context and view context, a root controller that is started as it is resolved, and the
 * info, timer, gift and trade presenters with their collaborators. It also adds error handling,
 * the shared card registrations and the album's skin. The card-info view and the skin parts are
 * scoped to CardInfoPresenter.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne.Scene.V3;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.SlotoCardsV2.Album.Card.Info.External.Root;
using BRITEVEX.SlotoCardsV2.Album.Card.Info.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Card.Info.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Card.Info.View;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Service;
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Storage;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
using BRITEVEX.SlotoCardsV2.API.Gallery;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.SkinProvider;
using BRITEVEX.SlotoCardsV2.API.Card.Info;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.Bootstrap;
using SF.Common.UI;
using SF.Common.View;
using IViewContext = SF.Common.UI.IViewContext;
using SlotoCardsV2Settings = BRITEVEX.SlotoCardsV2.API.Model.SlotoCardsV2Settings;


namespace BRITEVEX.SlotoCardsV2.Album.Card.Info.External.Bootstrap {
    class CardInfoBuilder : ICardInfoBuilder {
        private readonly ILifetimeScope _parentScope;
        private readonly TaskScheduler _scheduler;
        private readonly IControllerFactory _controllerFactory;
        private readonly IAlbumSkinBuilderProvider _albumSkinBuilderProvider;

        public CardInfoBuilder(ILifetimeScope parentScope, IThreadEnvironment threadEnvironment, IControllerFactory controllerFactory, IAlbumSkinBuilderProvider albumSkinBuilderProvider) {
            _parentScope = parentScope;
            _scheduler = threadEnvironment.TaskScheduler;
            _controllerFactory = controllerFactory;
            _albumSkinBuilderProvider = albumSkinBuilderProvider;
        }


        /// <summary>
        /// The configuration lambda captures this context, so the registrations below are bound to
        /// this one build call.
        /// </summary>
        public PresentationRoot Build(IShowCardInfoContext context) {
            return new PresentationBuilder(_parentScope, _scheduler)
                .SetConfiguration(b => Configuration(b, context))
                .Build<CardInfoRootPresenter>();
        }

        private void Configuration(ContainerBuilder builder, IShowCardInfoContext context) {
            // Base Viper registrations go first, and in Autofac a later registration for the same
            // service replaces an earlier default.
            ViperConfiguration.ConfigureBuilder(builder);

            // ExternallyOwned keeps the container from disposing the caller's view context and
            // context when the feature ends.
            builder.RegisterInstance(context.ViewContext)
                .As<IViewContext>()
                .ExternallyOwned();

            builder.RegisterInstance(context)
                .As<IShowCardInfoContext>()
                .ExternallyOwned();

            // Register services
            builder.Register(c => BuildRootController(_controllerFactory, context.ViewContext))
                .As<ControllerBase>();

            // Like the other plain RegisterType calls here, these use Autofac's default of a new
            // instance for each resolve.
            builder.RegisterType<AlbumUrlResolver>()
                .As<IAlbumUrlResolver>();
            builder.RegisterType<Overlay>()
                .As<IOverlay>();

            // Card Info
            builder.RegisterType<CardInfoViewDataFactory>()
                .As<ICardInfoViewDataFactory>();

            // Card Info - Presenters
            builder.RegisterType<CardInfoPresenter>();

            // Card Info - Views
            builder.Register(c => c.CreateView<CardInfoView>())
                .As<ICardInfoView>()
                .As<ICardInfoTexts>()
                .InScopeOf(typeof(CardInfoPresenter));

            // Timer
            builder.RegisterType<TimerPresenter>();
            // Any ITimeFormatter resolved in this container, including the timer presenter's, gets
            // the card-info formatter.
            builder.RegisterType<CardInfoTimerFormatter>()
                .As<ITimeFormatter>();
            
            //Card Gift
            builder.RegisterType<CardInfoSendGiftPresenter>();
            builder.RegisterType<CardInfoSendGiftInteractor>()
                .As<ICardInfoSendGiftInteractor>();
            // The gift's reload reads the collection's round and the gallery's context, which the gallery's scope holds
            // and this one (opened over the album, by the shiny challenge) lacks: the collection the gallery stored and
            // the card's album in its current round.
            builder.Register(c => c.Resolve<IAlbumsStorage>().CollectionInfo).As<ICollectionInfo>();
            // The gallery context is built once for each build call from the context's view
            // context and album id. The last two arguments are fixed.
            builder.RegisterInstance(new GalleryContext(context.ViewContext, context.AlbumId, -1, GalleryOpenSource.Unknown)).As<IGalleryContext>();
            
            //Card Trade
            builder.RegisterType<TradingStateInteractor>()
                .As<ITradeStateInteractor>();

            builder.RegisterType<CardTradingService>()
                .As<ICardTradingService>();
            
            // SingleInstance makes the read-only and mutable interfaces resolve to one shared
            // storage in this container, so writes made through the mutable one are seen by
            // readers.
            builder.RegisterType<CardTradeInfoStorage>()
                .As<ICardTradeInfoStorage>()
                .As<ICardTradeInfoStorageMutable>()
                .SingleInstance();

            builder.RegisterType<TradeJoinClanPresenter>();
            
            //Error Handling v2
            ErrorHandling.Bootstrap.SlotoCardsV2ErrorHandlingConfiguration.ConfigureBuilder(builder);
            
            // The shared card registrations come after the feature's own, so any service they also
            // register becomes the default here.
            Card.Bootstrap.CardConfiguration.Configure(builder);
            // The skin builder is chosen by the album id as a string and registers its parts
            // scoped to CardInfoPresenter.
            _albumSkinBuilderProvider.GetSkinBuilder(context.AlbumId.ToString())
                .Register(builder, typeof(CardInfoPresenter));
        }

        /// <summary>
        /// Creates the root controller with the view context and starts it before handing it to the
        /// container, so anything that resolves ControllerBase gets a running controller.
        /// </summary>
        protected CardInfoRootController BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext) {
            CardInfoRootController controller = controllerFactory.CreateEx<CardInfoRootController>().WithContext(viewContext).Build();
            controller.Start();
            return controller;
        }
    }
}
