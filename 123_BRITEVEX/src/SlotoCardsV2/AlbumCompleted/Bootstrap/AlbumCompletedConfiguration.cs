/*
 * Registers the album-completed feature with an Autofac container builder. ConfigureBuilder adds
 * the shared services and the loading, collect and restoring steps. Two helper methods then add
 * the regular and shiny flows, each with its storage, load handler, router, router interactor,
 * presenter and view binding. RegisterViews separately registers the two popup view classes. A
 * registration with no As call resolves only by its concrete type. With no lifetime set, Autofac
 * creates a new instance per resolve.
 */
using Autofac;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.AlbumCompletedCollect.Interactor;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.AlbumCompletedCollect.Presenter;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Analytics;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Factory;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Service;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Loading.Common;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Loading.Interactor;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Loading.Presenter;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Common.Storage;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Loading.Handler;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Router;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Router.Interactor;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Single.Component;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Single.Presenter;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Single.View;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Restoring.Command;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Restoring.Interactor;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Restoring.Presenter;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Root;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Common.Storage;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Loading.Handler;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Router;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Router.Interactor;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Single.Presenter;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Shiny.Single.View;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Bootstrap
{
    public class AlbumCompletedConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            // This command binds an interface from the public Api namespace, while the other
            // services here bind feature-internal interfaces.
            builder.RegisterType<AlbumCompletionLoadBonusesForRestoreCommand>()
                .As<Api.Command.IAlbumCompletionLoadBonusesForRestoreCommand>();

            builder.RegisterType<AlbumCompletionBonusService>()
                .As<IAlbumCompletionBonusService>();

            builder.RegisterType<AlbumCompletionAnalytics>()
                .As<IAlbumCompletionAnalytics>();

            builder.RegisterType<AlbumCompletedInfoFactory>()
                .As<IAlbumCompletedInfoFactory>();

            builder.RegisterType<AlbumCompletedRootRouter>();

            builder.RegisterType<AlbumCompletedLoadingPresenter>();

            builder.RegisterType<AlbumCompletedLoadingInteractor>()
                .As<IAlbumCompletedLoadingInteractor>();

            builder.RegisterType<AlbumCompletedLoadHandlerFacade>()
                .As<IAlbumCompletedLoadHandlerFacade>();

            builder.RegisterType<AlbumCompletedInfoLoader>()
                .As<IAlbumCompletedInfoLoader>();

            // The regular and shiny helpers register disjoint types and services, so calling them
            // in either order gives the same container.
            RegisterRegularAlbumCompleted(builder);

            RegisterShinyAlbumCompleted(builder);

            builder.RegisterType<AlbumCompletedCollectPresenter>();

            builder.RegisterType<AlbumCompletedCollectInteractor>().As<IAlbumCompletedCollectInteractor>();

            builder.RegisterType<AlbumCompletedRestoringPresenter>();
            builder.RegisterType<AlbumCompletedRestoringInteractor>().As<IAlbumCompletedRestoringInteractor>();
        }

        public static void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<AlbumCompletedPopupView>();
            builder.RegisterType<ShinyAlbumCompletedPopupView>();
        }

        private static void RegisterRegularAlbumCompleted(ContainerBuilder builder)
        {
            // InScopeOf binds the storage's lifetime to AlbumCompletedRootRouter rather than
            // leaving it per resolve; the shiny storage uses the same root binding.
            builder.RegisterType<RegularAlbumCompletedStorage>().As<IRegularAlbumCompletedStorage>()
                .InScopeOf(typeof(AlbumCompletedRootRouter));

            builder.RegisterType<RegularAlbumCompletedLoadHandler>().As<IRegularAlbumCompletedLoadHandler>();
            builder.RegisterType<AlbumCompletedRegularRouter>();
            
            builder.RegisterType<AlbumCompletedRegularRouterInteractor>().As<IAlbumCompletedRegularRouterInteractor>();
            builder.RegisterType<AlbumCompletedPopupPresenter>();
            
            builder.RegisterType<AlbumCompletedAnimator>().As<IAlbumCompletedAnimator>();

            // The popup view interface is served by a lambda that calls CreateView, and InScopeOf
            // binds it to the presenter type. The concrete view class itself is registered only in
            // RegisterViews.
            builder.Register(c => c.CreateView<AlbumCompletedPopupView>())
                .As<IAlbumCompletedPopupView>()
                .InScopeOf(typeof(AlbumCompletedPopupPresenter));
        }

        private static void RegisterShinyAlbumCompleted(ContainerBuilder builder)
        {
            builder.RegisterType<ShinyAlbumCompletedStorage>().As<IShinyAlbumCompletedStorage>()
                .InScopeOf(typeof(AlbumCompletedRootRouter));

            builder.RegisterType<ShinyAlbumCompletedLoadHandler>().As<IShinyAlbumCompletedLoadHandler>();
            builder.RegisterType<ShinyAlbumCompletedRouter>();
            
            builder.RegisterType<ShinyAlbumCompletedRouterInteractor>().As<IShinyAlbumCompletedRouterInteractor>();
            builder.RegisterType<ShinyAlbumCompletedPresenter>();

            // Follows the same pattern as the regular popup view, but is bound to
            // ShinyAlbumCompletedPresenter.
            builder.Register(c => c.CreateView<ShinyAlbumCompletedPopupView>())
                .As<IShinyAlbumCompletedPopupView>()
                .InScopeOf(typeof(ShinyAlbumCompletedPresenter));
        }
    }
}
