/*
 * Holds the Autofac registrations for the arena in two stages. ConfigureFeature runs at module
 * level and makes the arena reachable from the event bus, with the feature builder as one shared
 * instance. ConfigureArena runs inside the arena builder's own container and registers the
 * presenters, interactors, loaders and composed-view parts the arena resolves. Keeping the stages
 * apart means the arena presenters are registered only in each built feature's container, not in
 * the module scope.
 */
using Autofac;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.LevelRushRally.Arena.Challenge.Interactor;
using BRITEVEX.LevelRushRally.Arena.Challenge.Presenter;
using BRITEVEX.LevelRushRally.Arena.Commands;
using BRITEVEX.LevelRushRally.Arena.Intro.Interactor;
using BRITEVEX.LevelRushRally.Arena.Intro.Presenter;
using BRITEVEX.LevelRushRally.Arena.Loading.Interactor;
using BRITEVEX.LevelRushRally.Arena.Loading.Loader;
using BRITEVEX.LevelRushRally.Arena.Loading.Presenter;
using BRITEVEX.LevelRushRally.Arena.Root.Presenter;
using BRITEVEX.LevelRushRally.Arena.Root.Presenter.ComposedView;
using BRITEVEX.LevelRushRally.Contracts;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.LoadingFlow.Bootstrap;
using BRITEVEX.Viper.Extensions.LoadingFlow.Loader;
using BRITEVEX.Viper.Extensions.Timer.Presenter;

namespace BRITEVEX.LevelRushRally.Arena.Bootstrap
{
    public class LevelRushRallyArenaConfiguration
    {
        public static void ConfigureFeature(string scopeName, ContainerBuilder builder)
        {
            // Routes OpenLevelRushRallyArenaRequest to OpenLevelRushRallyArenaEventBusCommand,
            // keyed by the two name strings and the module scope.
            builder.RegisterCommand<OpenLevelRushRallyArenaRequest, OpenLevelRushRallyArenaResponse, OpenLevelRushRallyArenaEventBusCommand>(
            "BRITEVEX.LevelRushRally",
            "OpenLevelRushRallyArena",
            scopeName);
            
            // SingleInstance gives one builder per container, so the command and any other
            // consumer share the same builder instance.
            builder.RegisterType<LevelRushRallyArenaBuilder>()
                .As<ILevelRushRallyArenaBuilder>()
                .SingleInstance();
        }
        
        public static void ConfigureArena(ContainerBuilder builder)
        {
            //Root
            builder.RegisterType<LevelRushRallyArenaRootPresenter>();
            
            //Tabs
            builder.RegisterType<LevelRushRallyArenaPresenter>();

            //Loading
            builder.RegisterType<LevelRushRallyArenaLoadingPresenter>();
            builder.RegisterType<LevelRushRallyArenaLoadingInteractor>().As<ILevelRushRallyArenaLoadingInteractor>();
            
            //Intro
            builder.RegisterType<LevelRushRallyArenaIntroPresenter>();
            builder.RegisterType<LevelRushRallyArenaIntroInteractor>().As<ILevelRushRallyArenaIntroInteractor>();
            
            //Challenge
            builder.RegisterType<LevelRushRallyArenaChallengePresenter>();
            builder.RegisterType<LevelRushRallyArenaChallengeInteractor>().As<ILevelRushRallyArenaChallengeInteractor>();
            
            //Timer
            builder.RegisterType<TimerPresenter>();
            
            //Loaders
            builder.RegisterType<LevelRushRallyAssetsStorageLoader>().As<ILoader>();
            // All three loaders are registered as ILoader; with Autofac, resolving
            // IEnumerable<ILoader> yields them in this order, while a single ILoader resolve gets
            // the last one.
            builder.RegisterType<LevelRushRallyViewPreloader>().As<ILoader>();
            builder.RegisterType<LevelRushRallyDataLoader>().As<ILoader>();
            
            //LoadingFlow
            builder.ConfigureBuilder();
            // Autofac creates a new instance of the plain registrations above on each resolve;
            // these three are instead bound with InScopeOf to the root presenter type.
            builder.RegisterType<LevelRushRallyComposedViewProvider>().As<ILevelRushRallyComposedViewProvider>().InScopeOf(typeof(LevelRushRallyArenaRootPresenter));
            builder.RegisterType<LevelRushRallyComposedViewTransitor>().As<ILevelRushRallyComposedViewTransitor>().InScopeOf(typeof(LevelRushRallyArenaRootPresenter));
            builder.RegisterType<LevelRushRallyComposedViewManager>().As<ILevelRushRallyComposedViewManager>().InScopeOf(typeof(LevelRushRallyArenaRootPresenter));
        }
    }
}
