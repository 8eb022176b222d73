/*
 * Registers the machine widget's presenters, view, router, interactors, commands and notification
 * service with an Autofac container builder. Presenters and the router are registered by concrete
 * type and resolve as themselves. Interactors, commands and the notification service are exposed
 * only through their interfaces, so consumers must depend on those interfaces. The view is built
 * through the CreateView factory and tied by InScopeOf to the widget presenter's scope. The
 * notification service is shared per "Authenticated" lifetime scope. ConfigureBuilder has to run
 * before the container is built, because Autofac registrations cannot be added afterwards.
 */
using Autofac;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Command;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Interactor;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Loading.Interactor;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Loading.Presenter;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Presenter;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Router;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Service;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.View;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Bootstrap
{
    public static class ClansTournamentsMachineWidgetConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<ClansTournamentsMachineWidgetPresenter>();
            builder.RegisterType<ClansTournamentsMachineWidgetAssetsLoadingPresenter>();
            builder.RegisterType<ClansTournamentsMachineWidgetRegistrationPresenter>();
            builder.RegisterType<ClansTournamentsPrepareMachineWidgetDataPresenter>();
            
            // The interface is served by the CreateView factory rather than by plain construction,
            // and InScopeOf binds the resulting instance to the scope of
            // ClansTournamentsMachineWidgetPresenter.
            builder.Register(c => c.CreateView<ClansTournamentsMachineWidgetView>())
			.InScopeOf<ClansTournamentsMachineWidgetPresenter>()
			.As<IClansTournamentsMachineWidgetView>();
            
            // This separate concrete registration means resolving
            // ClansTournamentsMachineWidgetView directly bypasses the factory above and, under
            // Autofac's default per-dependency lifetime, yields a new instance on each resolve.
            builder.RegisterType<ClansTournamentsMachineWidgetView>();

            builder.RegisterType<ClansTournamentsMachineWidgetToArenaRouter>();

            builder.RegisterType<ClansTournamentsMachineWidgetAssetsLoadingInteractor>()
                .As<IClansTournamentsMachineWidgetAssetsLoadingInteractor>();
            
            builder.RegisterType<ClansTournamentsMachineWidgetDataInteractor>()
                .As<IClansTournamentsMachineWidgetDataInteractor>();
            
            builder.RegisterType<ClansTournamentsPrepareMachineWidgetDataInteractor>()
                .As<IClansTournamentsPrepareMachineWidgetDataInteractor>();
            
            builder.RegisterType<ClansTournamentsMachineWidgetReceivedInteractor>()
                .As<IClansTournamentsMachineWidgetReceivedInteractor>();

            builder.RegisterType<RefreshClansTournamentsShortInfoCommand>()
                .As<IRefreshClansTournamentsShortInfoCommand>();

            builder.RegisterType<ClansTournamentsRefreshClanInfoCommand>().As<IClansTournamentsRefreshClanInfoCommand>();
            builder.RegisterType<RefreshClansTournamentShortInfoStateCommand>()
                .As<IRefreshClansTournamentShortInfoStateCommand>();
            
            // One instance exists per lifetime scope tagged "Authenticated", and Autofac throws if
            // it is resolved outside such a scope. Every received-messages interactor resolved
            // within that scope subscribes to this same instance.
            builder.RegisterType<ClansTournamentsMachineWidgetNotificationService>()
                .As<IClansTournamentsMachineWidgetNotificationService>()
                .InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
