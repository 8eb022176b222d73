/*
 * Builds the feature's presentation root from the parent lifetime scope, running on the thread
 * environment's task scheduler, with ClansTournamentRootPresenter at the root. Build stores the
 * view context first, because Configuration reads that field when it registers IViewContext. The
 * registrations combine the Viper base setup, the machine widget and win popup configurations, and
 * single instances for the win interactor, notifications service and message storage.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne.Threading;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Bootstrap;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Command;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Interactor;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Root;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Service;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Storage;
using BRITEVEX.ClansTournaments.WinPopupShared.Bootstrap;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.Bootstrap;

namespace BRITEVEX.ClansTournaments.Root
{
    public class ClansTournamentsRootBuilder : IClansTournamentsRootBuilder
    {
        private readonly ILifetimeScope _parentLifetimeScope;
        private readonly TaskScheduler _scheduler;
        /// <summary>
        /// Set by Build and read by Configuration. Each later Build call replaces it.
        /// </summary>
        private IViewContext _context;

        public ClansTournamentsRootBuilder(
            ILifetimeScope parentLifetimeScope,
            IThreadEnvironment threadEnvironment)
        {
            _parentLifetimeScope = parentLifetimeScope;
            _scheduler = threadEnvironment.TaskScheduler;
        }

        public PresentationRoot Build(IViewContext context)
        {
            // Assigned before the presentation builder is set up, so Configuration registers this
            // context rather than an earlier one or null.
            _context = context;
            return new PresentationBuilder(_parentLifetimeScope, _scheduler)
                .SetConfiguration(Configuration)
                .Build<ClansTournamentRootPresenter>();
        }

        /// <summary>
        /// Virtual, so a subclass can override it to change or extend the registrations.
        /// </summary>
        protected virtual void Configuration(ContainerBuilder builder)
        {
            ViperConfiguration.ConfigureBuilder(builder);

            // ExternallyOwned stops the container from disposing the view context when the
            // presentation's scope is disposed. The context belongs to the caller.
            builder.RegisterInstance(_context).As<IViewContext>().ExternallyOwned();
            builder.RegisterType<Overlay>().As<IOverlay>();
            builder.RegisterType<ClansTournamentRootPresenter>();
            
            builder.RegisterType<ClansTournamentsWinRootPresenter>();
            ClansTournamentsMachineWidgetConfiguration.ConfigureBuilder(builder);
            ClansTournamentsWinPopupConfiguration.ConfigureBuilder(builder);
            // SingleInstance gives one shared interactor, and likewise one notifications service
            // and one message storage, for every resolution within this container.
            builder.RegisterType<ClansTournamentsWinReceivedInteractor>().As<IClansTournamentsWinReceivedInteractor>()
                .SingleInstance();
            builder.RegisterType<ClansTournamentsWinNotificationsService>()
                .As<IClansTournamentsWinNotificationsService>().SingleInstance();

            builder.RegisterType<ClansTournamentsWinMessageStorage>().As<IClansTournamentsWinMessageStorage>()
                .SingleInstance();
            builder.RegisterType<GetTournamentsWinClanInfoCommand>().As<IGetTournamentsWinClanInfoCommand>();
        }
    }
}
