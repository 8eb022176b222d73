    /*
     * Registers the album-set screen's components with an Autofac ContainerBuilder: interactors,
     * presenters, storages, views, and the card info, timer, gift and trading pieces they depend
     * on. ConfigureBuilder must run on the builder before the container is built, because it only
     * adds registrations and resolves nothing itself. Types registered with RegisterType and no As
     * clause can be resolved only by their concrete type, while those given As clauses can be
     * resolved only through the listed interfaces. Registrations without a lifetime call get
     * Autofac's default of a new instance per resolve, so only the two SingleInstance storages
     * hold state shared across their users.
     */
    using Autofac;
    using BRITEVEX.SlotoCardsV2.Album.AlbumSet.Interactor;
    using BRITEVEX.SlotoCardsV2.Album.AlbumSet.Presenter;
    using BRITEVEX.SlotoCardsV2.Album.AlbumSet.Storage;
    using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.AlbumSetView;
    using BRITEVEX.SlotoCardsV2.Album.Card.Info.Interactor;
    using BRITEVEX.SlotoCardsV2.Album.Card.Info.Presenter;
    using BRITEVEX.SlotoCardsV2.Album.Card.Info.View;
    using BRITEVEX.SlotoCardsV2.Album.Card.Timer.Presenter;
    using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;
    using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Interactor;
    using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Presenter;
    using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Service;
    using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Storage;
    using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View;
    using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.Abstraction;
    using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.CardsView;
    using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.HeaderView;
    using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.ItemsView;
    using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.ItemView;
    using BRITEVEX.Viper;
    using BRITEVEX.Viper.Extensions;

    namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Bootstrap
    {
        public class AlbumSetConfiguration
        {
            public static void ConfigureBuilder(ContainerBuilder builder)
            {
                // Interactors
                builder.RegisterType<AlbumSetCardsInteractor>().As<IAlbumSetCardsInteractor>();
                builder.RegisterType<AlbumSetHeaderInteractor>().As<IAlbumSetHeaderInteractor>();
                builder.RegisterType<AlbumSetBgInteractor>().As<IAlbumSetBgInteractor>();
                builder.RegisterType<AlbumSetInteractor>().As<IAlbumSetInteractor>();

                // Presenters
                builder.RegisterType<AlbumSetCardsPresenter>();
                builder.RegisterType<AlbumSetTradeStatePresenter>();
                builder.RegisterType<AlbumSetHeaderPresenter>();
                builder.RegisterType<AlbumSetRewardsPresenter>();
                builder.RegisterType<AlbumSetBgPresenter>();
                builder.RegisterType<AlbumSetPresenter>();
                builder.RegisterType<AlbumSetViewProvider>().As<IAlbumSetViewProvider>();
                builder.RegisterType<SetsPaginator>().As<ISetsPaginator>();

                // Storages
                builder.RegisterType<AlbumSetsStorage>().As<IAlbumSetsStorage>().As<IAlbumSetsStorageMutable>().SingleInstance();

                // The album-set view is built by ViewUtilities.CreateView from the resolving
                // context instead of by constructor injection. It is exposed only as
                // IAlbumSetView, and its lifetime is bound to AlbumSetPresenter's scope through
                // the InScopeOf extension.
                builder.Register(
                    c => ViewUtilities.CreateView<AlbumSetView>(c))
                    .As<IAlbumSetView>()
                    .InScopeOf(typeof(AlbumSetPresenter));

                builder.RegisterType<AlbumSetTradingInteractor>().As<IAlbumSetTradingInteractor>();

                builder.RegisterType<CardTradingService>().As<ICardTradingService>();
                // SingleInstance with two As clauses gives one shared object behind both the
                // read-only and the mutable interface, so writes made through
                // ICardTradeInfoStorageMutable are seen by every ICardTradeInfoStorage reader.
                builder.RegisterType<CardTradeInfoStorage>().As<ICardTradeInfoStorage>().As<ICardTradeInfoStorageMutable>().SingleInstance();
                builder.RegisterType<TradeJoinClanPresenter>();

                builder.RegisterType<CardInfoViewDataFactory>().As<ICardInfoViewDataFactory>();
                builder.RegisterType<CardInfoPresenter>();
                // One CardInfoView object serves as both ICardInfoView and ICardInfoTexts within a
                // CardInfoPresenter scope.
                builder.Register(c => ViewUtilities.CreateView<CardInfoView>(c))
                    .As<ICardInfoView>().As<ICardInfoTexts>()
                    .InScopeOf(typeof(CardInfoPresenter));
                builder.RegisterType<TimerPresenter>();
                builder.RegisterType<CardInfoTimerFormatter>().As<ITimeFormatter>();
                builder.RegisterType<CardInfoSendGiftPresenter>();
                builder.RegisterType<CardInfoSendGiftInteractor>().As<ICardInfoSendGiftInteractor>();
                builder.RegisterType<TradingStateInteractor>().As<ITradeStateInteractor>();

                // Views
                builder.RegisterType<AlbumSetHeaderView>();
                // Resolving the concrete AlbumSetView uses this registration and its constructor,
                // separately from the CreateView path that backs IAlbumSetView.
                builder.RegisterType<AlbumSetView>();
                builder.RegisterType<AlbumSetItemView>();
                builder.RegisterType<AlbumSetItemsView>();
                builder.RegisterType<ShinyAlbumSetCardsView>();
                builder.RegisterType<WorldwideAlbumSetCardsView>();
            }
        }
    }
