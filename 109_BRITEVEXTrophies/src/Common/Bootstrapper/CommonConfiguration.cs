/*
 * Registers the shared trophy services with an Autofac container builder. Each command, service,
 * builder and presenter is mapped to one concrete type, and two popup views are supplied through
 * factory delegates. Configure must run on the builder before the container is built, because
 * Autofac resolves only what was registered by then. No lifetime is set anywhere here, so
 * Autofac's default of a new instance per resolve applies to every registration.
 */
using Autofac;
using ContentSystem.Scenes;
using SF.Common.View;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Trophies.Common.Builder;
using BRITEVEX.Trophies.Common.Command;
using BRITEVEX.Trophies.Common.Service;
using BRITEVEX.Trophies.ErrorHandling;
using BRITEVEX.Trophies.Loading.Interactor;
using BRITEVEX.Trophies.Loading.Presenter;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.Trophies.Common.Bootstrapper
{
    public static class CommonConfiguration
    {
        public static void Configure(ContainerBuilder builder)
        {
            builder.RegisterType<LoadTrophiesStateCommand>().As<ILoadTrophiesStateCommand>();
            builder.RegisterType<LoadTrophiesDynamicAssets>().As<ILoadTrophiesDynamicAssets>();
            builder.RegisterType<GetTrophiesMachineIconUrl>().As<IGetTrophiesMachineIconUrl>();
            builder.RegisterType<SetupTrophiesDynamicImageCommand>().As<ISetupTrophiesDynamicImageCommand>();
            builder.RegisterType<SetupTrophiesDynamicIconCommand>().As<ISetupTrophiesDynamicIconCommand>();
            builder.RegisterType<LoadTrophiesMachineInfoCommand>().As<ILoadTrophiesMachineInfoCommand>();
            builder.RegisterType<OpenTrophiesMachineCommand>().As<IOpenTrophiesMachineCommand>();
            builder.RegisterType<GetTrophiesMachineBalance>().As<IGetTrophiesMachineBalance>();
            builder.RegisterType<TrophiesOpenPlayerProfileCommand>().As<ITrophiesOpenPlayerProfileCommand>();
            
            // Registered as its own type with no interface, so consumers must depend on the
            // concrete presenter class. The same holds for the two error presenters below.
            builder.RegisterType<TrophiesLoadingPresenter>();
            builder.RegisterType<TrophiesLoadingInteractor>().As<ITrophiesLoadingInteractor>();

            //Builder
            builder.RegisterType<TrophiesStateModelBuilder>().As<ITrophiesStateModelBuilder>();
            builder.RegisterType<Overlay>().As<IOverlay>();
            builder.RegisterType<TrophiesAnalytics>().As<ITrophiesAnalytics>();
            builder.RegisterType<TrophiesTutorialService>().As<ITrophiesTutorialService>();
            builder.RegisterType<TrophiesGenericErrorPresenter>();
            // The popup comes from a delegate that calls CreateView on the component context each
            // time IGenericPopup is resolved, not from constructor injection.
            builder.Register(c => c.CreateView<GenericPopup>())
                .As<IGenericPopup>();
            builder.RegisterType<TrophiesConnectionLostPresenter>();
            builder.Register(c => c.CreateView<ConnectionLostPopup>())
                .As<IConnectionLostPopup>();

        }
    }
}
