/*
 * Holds the two registration sets of the mini game. ConfigureModule registers application-level
 * types: the module starter, root controller, event bus binder and command, settings,
 * verification, recovery, the feature builder and the popup views. ConfigureBuilder registers the
 * types of one feature instance and is called by the feature builder while it configures its own
 * container builder. These include the image cache, asset storage, root router, and the flow and
 * loading presenters and interactors, followed by the bonus game, play and error handling sets.
 */
using Autofac;
using EventBus.Extensions.Commands;
using BRITEVEX.ElevatorMiniGame.Bootstrap.Command;
using BRITEVEX.ElevatorMiniGame.BonusGame.Bootstrap;
using BRITEVEX.ElevatorMiniGame.Common.Cache;
using BRITEVEX.ElevatorMiniGame.Common.Configuration;
using BRITEVEX.ElevatorMiniGame.Common.Loader;
using BRITEVEX.ElevatorMiniGame.Common.Recovery;
using BRITEVEX.ElevatorMiniGame.Common.Settings;
using BRITEVEX.ElevatorMiniGame.Common.Storage;
using BRITEVEX.ElevatorMiniGame.Common.Utils;
using BRITEVEX.ElevatorMiniGame.Flow.Normal.Interactor;
using BRITEVEX.ElevatorMiniGame.Flow.Normal.Presenter;
using BRITEVEX.ElevatorMiniGame.Flow.Restoring.Interactor;
using BRITEVEX.ElevatorMiniGame.Flow.Restoring.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.Bootstrap;
using BRITEVEX.ElevatorMiniGame.Game.FeatureInfo.Bootstrapper;
using BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Controller;
using BRITEVEX.ElevatorMiniGame.Game.Rewards;
using BRITEVEX.ElevatorMiniGame.Loading.Interactor;
using BRITEVEX.ElevatorMiniGame.Loading.Presenter;
using BRITEVEX.ElevatorMiniGame.Root.Router;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Bootstrap;
using SF.Common.View;

namespace BRITEVEX.ElevatorMiniGame.Bootstrap
{
    public static class ElevatorMiniGameScopeConfiguration
    {
        public static void ConfigureModule(ContainerBuilder builder)
        {
            // One shared starter instance, exposed only as IFeatureModuleStartable.
            builder.RegisterType<ElevatorMiniGameFeatureModuleStarter>()
                .As<IFeatureModuleStartable>()
                .SingleInstance();

            // ExternallyOwned means Autofac never disposes the controller; the code that builds it
            // through the controller factory owns its lifetime.
            builder.RegisterType<ElevatorMiniGameController>().ExternallyOwned();

            // Registered as its interface, as itself and as a singleton, so every consumer shares
            // the one binder that bound the play topic.
            builder.RegisterType<ElevatorMiniGameCommandsBinder>()
                .As<IEventBusCommandsBinder>()
                .AsSelf()
                .SingleInstance();

            // No lifetime is given, so by Autofac's default each resolution creates a new command.
            builder.RegisterType<PlayElevatorMiniGameEventBusCommand>()
                .As<IEventBusCommand>()
                .AsSelf();

            builder.RegisterType<ElevatorMiniGameHeroRegistrator>()
                .As<IElevatorMiniGameHeroRegistrator>();

            builder.RegisterType<ElevatorMiniGameVerificator>()
                .As<IElevatorMiniGameVerificator>();

            builder.RegisterType<ElevatorMiniGameSettings>()
                .As<IElevatorMiniGameSettings>()
                .SingleInstance();

            builder.RegisterType<ElevatorMiniGameDynamicAssetsSettings>()
                .As<IElevatorMiniGameDynamicAssetsSettings>()
                .SingleInstance();

            // One builder per lifetime scope tagged "Authenticated"; in Autofac, resolving it from
            // a scope with no such tag in its ancestry fails.
            builder.RegisterType<ElevatorMiniGameFeatureBuilder>()
                .As<IElevatorMiniGameFeatureBuilder>()
                .AsSelf()
                .InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<ElevatorPaymentPageController>();

            builder.RegisterType<ElevatorMiniGameRecovery>()
                .As<IElevatorMiniGameRecovery>();

            builder.RegisterType<ElevatorMiniGameStaticAssetsLoader>()
               .As<IElevatorMiniGameStaticAssetsLoader>()
               .SingleInstance();

            builder.RegisterType<TaskUtilsWrapper>().As<ITaskUtilsWrapper>();

            // Feature info, popup views and rewards views are registered after the core types;
            // under Autofac's default of last registration wins, any service they register again
            // replaces the one above.
            ElevatorFeatureInfoConfiguration.ConfigureModule(builder);

            RegisterViews(builder);

            ElevatorRewardsConfiguration.RegisterViews(builder);
        }

        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            // Overlay has no lifetime modifier, so each resolution gets its own instance.
            builder.RegisterType<Overlay>().As<IOverlay>();

            // SingleInstance applies to the container built from these registrations, so one image
            // cache serves everything resolved from it.
            builder.RegisterType<ImageCache>()
                .As<IImageCache>()
                .SingleInstance();

            // Both interfaces resolve to the same instance, so changes made through
            // IElevatorMiniAssetsStorageMutable are visible through IElevatorMiniAssetsStorage.
            builder.RegisterType<ElevatorMiniAssetsStorage>()
                .As<IElevatorMiniAssetsStorage>()
                .As<IElevatorMiniAssetsStorageMutable>()
                .SingleInstance();

            builder.RegisterType<ElevatorMiniGameRootRouter>();

            builder.RegisterType<ElevatorMiniGameGenericAssetsLoader>()
                .As<IElevatorMiniGameGenericAssetsLoader>()
                .SingleInstance();

            builder.RegisterType<ElevatorMiniGameDynamicAssetsExtractor>()
                .As<IElevatorMiniGameDynamicAssetsExtractor>();

            // Presenters are registered as themselves and interactors as their interfaces, each
            // with the default per-resolution lifetime.
            builder.RegisterType<ElevatorMiniGameNormalFlowPresenter>();

            builder.RegisterType<ElevatorMiniGameNormalFlowInteractor>()
                .As<IElevatorMiniGameNormalFlowInteractor>();

            builder.RegisterType<ElevatorMiniGameRestoringFlowPresenter>();

            builder.RegisterType<ElevatorMiniGameRestoringFlowInteractor>()
                .As<IElevatorMiniGameRestoringFlowInteractor>();

            builder.RegisterType<ElevatorMiniGameAssetsLoadingPresenter>();

            builder.RegisterType<ElevatorMiniGameAssetsLoadingInteractor>()
                .As<IElevatorMiniGameAssetsLoadingInteractor>();

            // The nested sets come last, so for any service they register again, their
            // registrations override the ones above.
            BonusGameScopeConfiguration.ConfigureBuilder(builder);
            ElevatorMiniGamePlayScopeConfiguration.ConfigureBuilder(builder);
            ErrorHandlingConfiguration.ConfigureBuilder(builder);
        }

        private static void RegisterViews(ContainerBuilder builder)
        {
            // Popup and view item types are ExternallyOwned, so the container creates them but
            // never disposes them; whoever shows them must release them.
            builder.RegisterType<Game.PickingScreen.View.SlotoShow.SlotoShowGamePopup>().ExternallyOwned();
            builder.RegisterType<Game.PickingScreen.Presenter.Component.PickZone.View.ElevatorMiniGamePickItemView>().ExternallyOwned();
            builder.RegisterType<Game.PickingScreen.Presenter.Component.Inventory.View.InventoryViewItem>().ExternallyOwned();
            builder.RegisterType<Game.PickingScreen.Presenter.Component.Transition.View.ElevatorLevelTransitionAnimationView>().ExternallyOwned();
            builder.RegisterType<Game.PickingScreen.Presenter.Component.LevelBar.Model.LevelBarFloorViewItem>().ExternallyOwned();
            builder.RegisterType<Game.PickingScreen.Presenter.Component.LevelBar.View.LevelBarArrowViewItem>().ExternallyOwned();
            builder.RegisterType<Game.HoldOnScreen.View.ElevatorMiniGameHoldOnPopup>().ExternallyOwned();
            builder.RegisterType<Game.ShowsOverScreen.View.ElevatorShowOverPopup>().ExternallyOwned();
            builder.RegisterType<Game.BombScreen.OhNoScreen.View.ElevatorMiniGameOhNoPopup>().ExternallyOwned();
            builder.RegisterType<Game.BombScreen.ShowMustGoOnScreen.View.ElevatorMiniGameShowMustGoOnPopup>().ExternallyOwned();
            builder.RegisterType<Game.BombScreen.LoseScreen.View.ElevatorMiniGameLosePopup>().ExternallyOwned();
            builder.RegisterType<Game.Intro.View.ElevatorMiniGameIntroPopup>().ExternallyOwned();
            builder.RegisterType<Game.TutorialEndPopup.View.ElevatorMiniGameTutorialEndPopupView>().ExternallyOwned();
            builder.RegisterType<Game.Recovery.View.ElevatorMiniGameRecoveryPopupView>().ExternallyOwned();
        }
    }
}
