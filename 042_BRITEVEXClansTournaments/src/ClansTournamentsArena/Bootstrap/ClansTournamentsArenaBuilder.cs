/*
 * Assembles the clans tournaments arena screen for one arena context. Build creates a
 * PresentationBuilder on the parent lifetime scope and the thread environment's task scheduler.
 * Configuration registers the arena's presenters, views, interactors, commands and helpers, and
 * Build returns the resolved ClansTournamentsArenaRootPresenter as the presentation root. The
 * lambda captures the context passed to Build, so each call builds its own configuration around
 * that context and its view context.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne.Threading;
using SF.Common.UI;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Analytics;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Command;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Common.Interactor;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Context;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Interactor;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Presenter;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Popup.Presenter;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Root;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Router;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.View;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.View.Scroll;
using BRITEVEX.ClansTournaments.WinPopupShared.Bootstrap;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.Bootstrap;
using SF.Common.View;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Bootstrap
{
    public class ClansTournamentsArenaBuilder : IClansTournamentsArenaBuilder
    {
        private readonly ILifetimeScope _parentScope;
        /// <summary>
        /// The scheduler is read once at construction, so every presentation built by this instance
        /// uses the same scheduler.
        /// </summary>
        private readonly TaskScheduler _scheduler;

        public ClansTournamentsArenaBuilder(
            ILifetimeScope parentScope,
            IThreadEnvironment threadEnvironment)
        {
            _parentScope = parentScope;
            _scheduler = threadEnvironment.TaskScheduler;
        }

        /// <summary>
        /// A new PresentationBuilder is created on each call, so nothing is shared between builds
        /// except the parent scope and scheduler.
        /// </summary>
        public PresentationRoot Build(IClansTournamentsArenaContext arenaContext)
        {
            return new PresentationBuilder(_parentScope, _scheduler)
                .SetConfiguration(builder => Configuration(builder, arenaContext))
                .Build<ClansTournamentsArenaRootPresenter>();
        }

        /// <summary>
        /// ViperConfiguration runs first, so a later registration here for the same service
        /// overrides it when a single instance is resolved.
        /// </summary>
        private void Configuration(ContainerBuilder builder, IClansTournamentsArenaContext arenaContext)
        {
            ViperConfiguration.ConfigureBuilder(builder);

            // ExternallyOwned keeps Autofac from disposing the context and view context when the
            // presentation scope ends. They stay owned by whoever created the arena context.
            builder.RegisterInstance(arenaContext.ViewContext).As<IViewContext>().ExternallyOwned();
            builder.RegisterInstance(arenaContext).As<IClansTournamentsArenaContext>().ExternallyOwned();

            builder.RegisterType<Overlay>().As<IOverlay>();

            // Presenters are registered by concrete type only, so they resolve as themselves,
            // including the root presenter that Build requests.
            builder.RegisterType<ClansTournamentsArenaRootPresenter>();
            builder.RegisterType<ClansTournamentsArenaPopupPresenter>();
            builder.RegisterType<ClansTournamentsArenaLoadingPresenter>();
            builder.RegisterType<ClansTournamentsArenaPrepareDataPresenter>();
            builder.RegisterType<ClansTournamentsEndedArenaLoadingPresenter>();
            builder.RegisterType<ClansTournamentsEndedArenaPresenter>();
            builder.RegisterType<ClansTournamentsArenaScrollViewModelPresenter>();
            builder.RegisterType<ClansTournamentsArenaPrepareRewardsPresenter>();
            builder.RegisterType<ClansTournamentsLoadMemberAvatarsPresenter>();
            builder.RegisterType<ClansTournamentsMemberAvatarViewsPresenter>();
            builder.RegisterType<ClansTournamentsWinArenaPresenter>();
            builder.RegisterType<ClansTournamentsArenaWinPopupLoadingPresenter>();

            builder.RegisterType<TournamentsArenaToClanWallRouter>();
            builder.RegisterType<TournamentsArenaToClanPreviewRouter>();

            // Views come from CreateView instead of Autofac construction, and InScopeOf ties each
            // one to a presenter type. The arena view and table view go with
            // ClansTournamentsArenaPopupPresenter, and the ended arena view and member avatar view
            // go with ClansTournamentsEndedArenaPresenter.
            builder.Register(iocContainer => iocContainer.CreateView<ClansTournamentsArenaView>())
                .As<IClansTournamentsArenaView>()
                .InScopeOf(typeof(ClansTournamentsArenaPopupPresenter));

            builder.Register(iocContainer => iocContainer.CreateView<ClansTournamentsEndedArenaView>())
                .As<IClansTournamentsEndedArenaView>()
                .InScopeOf(typeof(ClansTournamentsEndedArenaPresenter));

            builder.RegisterType<ClansTournamentsArenaTableView>()
                .As<IClansTournamentsArenaTableView>()
                .InScopeOf(typeof(ClansTournamentsArenaPopupPresenter));

            builder.Register(iocContainer => iocContainer.CreateView<ClansTournamentsMemberAvatarView>())
                .As<IClansTournamentsMemberAvatarView>()
                .InScopeOf(typeof(ClansTournamentsEndedArenaPresenter));

            // Each interactor is exposed only under its interface, so consumers must depend on the
            // interface; the concrete type is not registered as a service.
            builder.RegisterType<ClansTournamentsArenaAssetsLoadingInteractor>().As<IClansTournamentsArenaAssetsLoadingInteractor>();
            builder.RegisterType<ClansTournamentsArenaDataInteractor>().As<IClansTournamentsArenaDataInteractor>();
            builder.RegisterType<TournamentParticipantsClansInfoArenaInteractor>().As<ITournamentParticipantsClansInfoArenaInteractor>();
            builder.RegisterType<TournamentsRewardsExternalInfoInteractor>().As<ITournamentsRewardsExternalInfoInteractor>();

            builder.RegisterType<ClansTournamentsArenaPrepareDataInteractor>().As<IClansTournamentsArenaPrepareDataInteractor>();

            builder.RegisterType<ClansTournamentsEndedArenaAssetsLoadingInteractor>().As<IClansTournamentsEndedArenaAssetsLoadingInteractor>();
            builder.RegisterType<ClansTournamentsArenaPrepareRewardsInteractor>().As<IClansTournamentsArenaPrepareRewardsInteractor>();
            builder.RegisterType<ClansTournamentsEndedArenaDataInteractor>().As<IClansTournamentsEndedArenaDataInteractor>();
            builder.RegisterType<ClansTournamentsLoadMembersAvatarsInteractor>().As<IClansTournamentsLoadMembersAvatarsInteractor>();
            builder.RegisterType<ClansTournamentsGetMembersAvatarsInteractor>().As<IClansTournamentsGetMembersAvatarsInteractor>();
   
            builder.RegisterType<ClansTournamentsArenaDataViewBindingFactory>().As<IClansTournamentsArenaDataViewBindingFactory>();
            // Both scroll views are registered as themselves and ExternallyOwned, so whoever
            // resolves them is responsible for disposing them.
            builder.RegisterType<ClansTournamentsPodiumScrollView>().ExternallyOwned();
            builder.RegisterType<ClansTournamentsUsualScrollView>().ExternallyOwned();
            
            builder.RegisterType<TournamentsArenaAnalytics>().As<ITournamentsArenaAnalytics>();

            builder.RegisterType<MemberAvatarViewProvider>().As<IMemberAvatarViewProvider>();
            
            // Commands use Autofac's default instance-per-dependency lifetime, so each consumer
            // gets its own instance.
            builder.RegisterType<RefreshClansTournamentsInfoCommand>().As<IRefreshClansTournamentsInfoCommand>();
            builder.RegisterType<UpdateTournamentParticipantsClanInfoCommand>().As<IUpdateTournamentParticipantsClanInfoCommand>();
            builder.RegisterType<UpdateTournamentRewardsExternalInfoCommand>().As<IUpdateTournamentRewardsExternalInfoCommand>();
            
            builder.RegisterType<UpdateTournamentBundlesCommand>().As<IUpdateTournamentBundlesCommand>();
            builder.RegisterType<UpdateTournamentRewardsCustomImagesCommand>().As<IUpdateTournamentRewardsCustomImagesCommand>();

            builder.RegisterType<RefreshTournamentsStateCommand>().As<IRefreshTournamentsStateCommand>();
            
            builder.RegisterType<UpdateTournamentsMainAssetsCommand>().As<IUpdateTournamentsMainAssetsCommand>();
            
            // Win popup registrations are added last, so for a service registered both here and
            // there, theirs wins when a single instance is resolved.
            ClansTournamentsWinPopupConfiguration.ConfigureBuilder(builder);
        }
    }
}
