/*
 * Registers the conversion duplicates lobby banner at two levels. ConfigureModule adds the banner
 * provider, banner, builder and popup view type to the application container. ConfigureBuilder
 * fills the child container of one banner presentation, starting with the shared Viper and
 * recompletion error registrations. It then adds the context, the root, loading and popup
 * presenters with their interactors, the popup view and a timer.
 */
using Autofac;
using BRITEVEX.AlbumRecompletion.API.LobbyBanner;
using BRITEVEX.AlbumRecompletion.Common.Error.Bootstrap;
using BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Loading.Interactor;
using BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Loading.Presenter;
using BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Popup.Interactor;
using BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Popup.Presenter;
using BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Popup.View;
using BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Provider;
using BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Root.Interactor;
using BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Root.Presenter;
using BRITEVEX.InApp.API.Common;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.Bootstrap;
using BRITEVEX.Viper.Extensions.Timer.Presenter;
using BRITEVEX.Viper.Extensions.Timer.View;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Bootstrap
{
    public class LobbyBannerConfiguration
    {
        public static void ConfigureModule(ContainerBuilder builder)
        {
            builder.RegisterType<ConversionBannerProvider>()
                .As<ILobbyBannerProvider>();

            builder.RegisterType<ConversionBanner>()                
                .As<ILobbyBanner>();

            builder.RegisterType<LobbyBannerBuilder>()
                .AsSelf()
                .As<ILobbyBannerBuilder>();

            RegisterViews(builder);
        }

        public static void ConfigureBuilder(ContainerBuilder builder, ILobbyBannerContext bannerContext)
        {
            ViperConfiguration.ConfigureBuilder(builder);
            RecompletionErrorHandlingConfiguration.ConfigureBuilder(builder);

            // Unlike in AlbumRecompletionBuilder, the banner context is not marked externally
            // owned, so Autofac disposes it with the child container if it is disposable.
            builder.RegisterInstance(bannerContext)
                .As<ILobbyBannerContext>();

            builder.RegisterType<LobbyBannerRootPresenter>();

            builder.RegisterType<LobbyBannerRootInteractor>()
                .As<ILobbyBannerRootInteractor>();

            builder.RegisterType<LobbyBannerLoadingPresenter>();
            builder.RegisterType<LobbyBannerLoadingInteractor>()
                .As<ILobbyBannerLoadingInteractor>();

            builder.RegisterType<LobbyBannerPopupPresenter>();
            builder.RegisterType<LobbyBannerPopupInteractor>()
                .As<ILobbyBannerPopupInteractor>();

            // bannerContext.Container is passed to CreateView, and one registration serves both
            // ILobbyBannerPopupView and ITimerView. Because the view is externally owned, the
            // container does not dispose it.
            builder.Register(c => c.CreateView<LobbyBannerPopupView>(bannerContext.Container))
                .As<ILobbyBannerPopupView, ITimerView>()
                .InScopeOf(typeof(LobbyBannerPopupPresenter))
                .ExternallyOwned();

            builder.RegisterType<TimerPresenter>();
            // ITimeFormatter is bound to EndFullHoursTimerFormatter for everything resolved in the
            // banner container.
            builder.RegisterType<EndFullHoursTimerFormatter>()
                .As<ITimeFormatter>();
        }

        private static void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<LobbyBannerPopupView>();
        }
    }
}
