/*
 * Registers the elevator mini-game's components with an Autofac ContainerBuilder, covering
 * routers, presenters, interactors, storage, asset loaders, analytics and views. ConfigureBuilder
 * adds the registrations that do not depend on the hero, and two other configuration classes add
 * theirs to the same builder. ConfigureViews adds the concrete popup views only for certain hero
 * ids. Both methods only record registrations, so they must run before the builder is built.
 * Components marked InScopeOf share the lifetime that extension gives the named router or
 * presenter type; the rest use Autofac's default of a new instance per resolve.
 */
using BRITEVEX.ElevatorMiniGame.BonusGame.Contracts;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.ElevatorMiniGame.Common.Settings;
using BRITEVEX.ElevatorMiniGame.Game.Analytics;
using BRITEVEX.ElevatorMiniGame.Game.Common.DynamicAssets;
using BRITEVEX.ElevatorMiniGame.Game.Common.Formatter;
using BRITEVEX.ElevatorMiniGame.Game.Common.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.Common.Loader;
using BRITEVEX.ElevatorMiniGame.Game.Common.Storage;
using BRITEVEX.ElevatorMiniGame.Game.FeatureInfo.Bootstrapper;
using BRITEVEX.ElevatorMiniGame.Game.GrabAndGo.Router;
using BRITEVEX.ElevatorMiniGame.Game.GrabAndGo.Router.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.HoldOnScreen.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.HoldOnScreen.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.HoldOnScreen.View;
using BRITEVEX.ElevatorMiniGame.Game.Intro.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.Intro.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.Intro.View;
using BRITEVEX.ElevatorMiniGame.Game.Loading.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.Loading.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Command;
using BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Storage;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Background;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.GrabAndGo;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Info;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Inventory;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Inventory.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelIndication;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.PickZone;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Tooltip;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Transition;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Transition.View;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Flow;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View.SlotoShow;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.Presenter.Flow;
using BRITEVEX.ElevatorMiniGame.Game.Recovery.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.Recovery.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.Recovery.View;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.OhNoScreen.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.OhNoScreen.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.OhNoScreen.View;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.ShowMustGoOnScreen.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.ShowMustGoOnScreen.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.ShowMustGoOnScreen.View;
using BRITEVEX.ElevatorMiniGame.Game.Rewards;
using BRITEVEX.ElevatorMiniGame.Game.Router;
using BRITEVEX.ElevatorMiniGame.Game.Router.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.ShowsOverScreen.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.ShowsOverScreen.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.ShowsOverScreen.View;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.LoseScreen.View;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.LoseScreen.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.TutorialEndPopup.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.TutorialEndPopup.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.TutorialEndPopup.View;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.GemsBalance.Presenter;
using Autofac;

namespace BRITEVEX.ElevatorMiniGame.Game.Bootstrap
{
    /// <summary>
    /// Static holder for the registration steps, so it keeps no state of its own and every call
    /// writes only into the builder it is given.
    /// </summary>
    public static class ElevatorMiniGamePlayScopeConfiguration
    {
        /// <summary>
        /// Adds the registrations that every hero shares, in groups for each screen. Autofac
        /// resolves dependencies only when the container is used, not in this order, so the order
        /// here does not limit what may depend on what. The exception is a service registered
        /// twice, where Autofac takes the last registration as the default.
        /// </summary>
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            // One registration exposes three storage interfaces, so within one lifetime of the
            // router's scope the read-only view and both mutable views resolve to the same object.
            // Splitting them into separate registrations would give each interface its own copy of
            // the state.
            builder.RegisterType<ElevatorMiniGameStorage>()
                .As<IElevatorMiniGameStorage>()
                .As<IElevatorMiniGameStorageMutable>()
                .As<IElevatorMiniGameStateStorageMutable>()
                .InScopeOf(typeof(ElevatorMiniGameRouter));

            // Kept in the router's scope, as the storage and loaders are, so asset handling
            // follows the same lifetime as the game state.
            builder.RegisterType<ElevatorMiniGameDynamicAssetsManager>().As<IElevatorMiniGameDynamicAssetsManager>()
                .InScopeOf(typeof(ElevatorMiniGameRouter));

            // Has no lifetime modifier, so Autofac builds a new extractor on every resolve; the
            // formatter and tutorial config below work the same way.
            builder.RegisterType<ElevatorMiniGameLevelInfoExtractor>().As<IElevatorMiniGameLevelInfoExtractor>();

            builder.RegisterType<ElevatorMiniGameRewardValueFormatter>().As<IElevatorMiniGameRewardValueFormatter>();
            builder.RegisterType<ElevatorMiniGameTutorialConfig>().As<IElevatorMiniGameTutorialConfig>();

            // Each of the three asset loaders is scoped to the router, so consumers within one
            // router lifetime see the same loader state.
            builder.RegisterType<ElevatorMiniGameAssetsLoader>()
                .As<IElevatorMiniGameAssetsLoader>()
                .InScopeOf(typeof(ElevatorMiniGameRouter));

            builder.RegisterType<ElevatorMiniGameTypeSpecificAssetsLoader>()
                .As<IElevatorMiniGameTypeSpecificAssetsLoader>()
                .InScopeOf(typeof(ElevatorMiniGameRouter));

            builder.RegisterType<ElevatorMiniGameConfigSpecificAssetsLoader>()
                .As<IElevatorMiniGameConfigSpecificAssetsLoader>()
                .InScopeOf(typeof(ElevatorMiniGameRouter));

            // Built through a delegate that calls CreateView on the component context. The
            // delegate runs on every resolve, because no lifetime is set.
            builder.Register(c => c.CreateView<GenericPopup>())
                .As<IGenericPopup>();

            // Router
            builder.RegisterType<ElevatorMiniGameRouter>();

            // Default per-resolve lifetime, so each consumer of the router interactor gets its own
            // instance.
            builder.RegisterType<ElevatorMiniGameRouterInteractor>()
                .As<IElevatorMiniGameRouterInteractor>();

            // Loading
            builder.RegisterType<ElevatorMiniGameLoadingPresenter>();

            builder.RegisterType<ElevatorMiniGameFinalizeLoadingPresenter>();

            builder.RegisterType<ElevatorMiniGameLoadingInteractor>().As<IElevatorMiniGameLoadingInteractor>();

            // Intro
            builder.RegisterType<ElevatorMiniGameIntroPresenter>();

            builder.RegisterType<ElevatorMiniGameIntroInteractor>().As<IElevatorMiniGameIntroInteractor>();

            builder.Register(m => m.CreateView<ElevatorMiniGameIntroPopup>())
                .As<IElevatorMiniGameIntroPopup>();

            // Picking screen
            builder.RegisterType<ElevatorMiniGamePresenter>();

            builder.RegisterType<ElevatorMiniGamePickResultRouter>();

            builder.RegisterType<ElevatorMiniGameFlowRestoreRouter>();

            // Scoped to the picking presenter, the same scope as the components below, so the
            // components and the presenter share one interactor within it.
            builder.RegisterType<ElevatorMiniGameInteractor>().As<IElevatorMiniGameInteractor>()
                .InScopeOf(typeof(ElevatorMiniGamePresenter));

            // Components
            builder.RegisterType<ElevatorMiniGameBackground>()
                .As<IElevatorMiniGameBackground>()
                .InScopeOf(typeof(ElevatorMiniGamePresenter));

            // The pick zone, level bar, inventory, level indication, transition animation, tooltip
            // and grab-and-go components each share the picking presenter's scope, as the
            // background does above.
            builder.RegisterType<ElevatorMiniGamePickZone>()
                .As<IElevatorMiniGamePickZone>()
                .InScopeOf(typeof(ElevatorMiniGamePresenter));

            builder.RegisterType<ElevatorMiniGameLevelBar>()
                .As<IElevatorMiniGameLevelBar>()
                .InScopeOf(typeof(ElevatorMiniGamePresenter));

            // AsSelf plus As lets this builder be resolved both by its concrete type and by its
            // interface, each time as a new instance.
            builder.RegisterType<LevelBarFloorsStateHolderBuilder>().AsSelf()
                .As<ILevelBarFloorsStateHolderBuilder>();

            builder.RegisterType<LevelBarArrowsStateHolderBuilder>().AsSelf()
                .As<ILevelBarArrowsStateHolderBuilder>();

            builder.RegisterType<ElevatorMiniGameInventory>()
                .As<IElevatorMiniGameInventory>()
                .InScopeOf(typeof(ElevatorMiniGamePresenter));

            // Resolvable as the concrete type or as the interface, with a new instance per
            // resolve.
            builder.RegisterType<InventoryItemBuilder>().AsSelf()
                .As<IInventoryItemBuilder>();

            builder.RegisterType<ElevatorMiniGameLevelIndication>()
                .As<IElevatorMiniGameLevelIndication>()
                .InScopeOf(typeof(ElevatorMiniGamePresenter));

            builder.RegisterType<ElevatorMiniGameLevelTransitionAnimation>()
                .As<IElevatorMiniGameLevelTransitionAnimation>()
                .InScopeOf(typeof(ElevatorMiniGamePresenter));

            // Unlike the component that uses it, this view has no scope, so each resolve runs
            // CreateView again.
            builder.Register(m => m.CreateView<ElevatorLevelTransitionAnimationView>())
                .As<IElevatorLevelTransitionAnimationView>();

            builder.RegisterType<ElevatorMiniGameTooltip>()
                .As<IElevatorMiniGameTooltip>()
                .InScopeOf(typeof(ElevatorMiniGamePresenter));

            builder.RegisterType<ElevatorMiniGameGrabAndGo>()
                .As<IElevatorMiniGameGrabAndGo>()
                .InScopeOf(typeof(ElevatorMiniGamePresenter));

            // Grab and go screen
            builder.RegisterType<ElevatorMiniGameGrabAndGoRouter>();

            builder.RegisterType<ElevatorMiniGameGrabAndGoInteractor>()
                .As<IElevatorMiniGameGrabAndGoInteractor>();

            // Hold-on screen
            builder.RegisterType<ElevatorMiniGameHoldOnScreenPresenter>();

            builder.RegisterType<ElevatorMiniGameHoldOnScreenInteractor>()
                .As<IElevatorMiniGameHoldOnScreenInteractor>();
            
            // Bomb-result flow: the router, interactor, presenters and interactors of the
            // show-must-go-on and oh-no screens, all with the default per-resolve lifetime.
            builder.RegisterType<ElevatorMiniGameBombResultRouter>();
            
            builder.RegisterType<ElevatorMiniGameBombInteractor>().As<IElevatorMiniGameBombInteractor>();
            
            builder.RegisterType<ElevatorMiniGameShowMustGoOnPresenter>();
            
            builder.RegisterType<ElevatorMiniGameOhNoPresenter>();
            
            builder.RegisterType<ElevatorMiniGameOhNoInteractor>().As<IElevatorMiniGameOhNoInteractor>();
            
            builder.RegisterType<ElevatorMiniGameShowMustGoOnInteractor>().As<IElevatorMiniGameShowMustGoOnInteractor>();
            
            // SingleInstance keeps one payment-option storage for the whole container, outliving
            // any router or presenter scope. Both interfaces resolve to that one object, so writes
            // through the mutable one are seen by every reader.
            builder.RegisterType<ElevatorExtraPickPaymentOptionStorage>().As<IElevatorExtraPickPaymentOptionStorage>().As<IElevatorExtraPickPaymentOptionStorageMutable>().SingleInstance();
            
            builder.RegisterType<ElevatorMiniGameLoseRouter>();
            
            builder.RegisterType<ElevatorMiniGameLosePresenter>();
            // Comes from the shared Viper extensions rather than the mini-game's own namespaces,
            // and is registered by concrete type only.
            builder.RegisterType<GemsBalancePresenter>();
            builder.RegisterType<ElevatorPaymentsPresenter>();
            // The payment-page command, interactor and shiny-offer command are bound to their
            // interfaces with the default lifetime.
            builder.RegisterType< ElevatorSetupPaymentPageTemplateCommand>().As<IElevatorSetupPaymentPageTemplateCommand>();
            builder.RegisterType<ElevatorPaymentsInteractor>().As<IElevatorPaymentsInteractor>();
            builder.RegisterType<OpenShinyOfferCommand>().As<IOpenShinyOfferCommand>();
            // Show over screen
            builder.RegisterType<ElevatorMiniGameShowsOverScreenPresenter>();
            
            // The show-over presenter above is registered by type only; this interactor is bound
            // to its interface.
            builder.RegisterType<ElevatorMiniGameShowsOverScreenInteractor>()
                .As<IElevatorMiniGameShowsOverScreenInteractor>();

            // Analytics
            builder.RegisterType<ElevatorMiniGameAnalytics>().As<IElevatorMiniGameAnalytics>()
                .InScopeOf(typeof(ElevatorMiniGameRouter));

            // Registered with the default lifetime, so each resolve gives a new info button.
            builder.RegisterType<ElevatorMiniGameInfoButton>().As<IElevatorMiniGameInfoButton>();

            // Hands the same builder to the feature-info configuration, so its registrations land
            // in the same container.
            ElevatorFeatureInfoConfiguration.ConfigureBuilder(builder);
            
            // Tutorial End Popup
            
            builder.RegisterType<ElevatorMiniGameTutorialEndPopupPresenter>();
            
            builder.RegisterType<ElevatorMiniGameTutorialEndPopupInteractor>()
                .As<IElevatorMiniGameTutorialEndPopupInteractor>();
            
            // This popup view is scoped to the tutorial-end presenter, so within that scope the
            // view is created once and shared.
            builder.Register(c => c.CreateView<ElevatorMiniGameTutorialEndPopupView>())
                .As<IElevatorMiniGameTutorialEndPopupView>()
                .InScopeOf(typeof(ElevatorMiniGameTutorialEndPopupPresenter));

           // Recovery popup
            
            builder.RegisterType<ElevatorMiniGameRecoveryPopupPresenter>();
            
            // The recovery popup view is likewise tied to its presenter's scope.
            builder.Register(c => c.CreateView<ElevatorMiniGameRecoveryPopupView>())
                .As<IElevatorMiniGameRecoveryPopupView>()
                .InScopeOf(typeof(ElevatorMiniGameRecoveryPopupPresenter));

            // The recovery loading presenter and interactor keep the default per-resolve lifetime.
            builder.RegisterType<ElevatorMiniGameRecoveryPopupLoadingPresenter>();

            builder.RegisterType<ElevatorMiniGameRecoveryPopupLoadingInteractor>()
                .As<IElevatorMiniGameRecoveryPopupLoadingInteractor>();

            // Runs last, so if the rewards configuration registers a service already registered
            // above, its registration becomes the default.
            ElevatorRewardsConfiguration.ConfigureBuilder(builder);
        }

        /// <summary>
        /// Adds the hero-dependent view registrations to the same builder, and must run before it
        /// is built.
        /// </summary>
        public static void ConfigureViews(ContainerBuilder builder, int heroId)
        {
            // Only hero ids 10 and 12 get views. With any other id, such as 11, this method adds
            // nothing, so the view interfaces registered below get no binding from this class.
            if (heroId == 10 || heroId == 12)
            {
                ConfigureSlotoShowViews(builder);
            }
        }

        /// <summary>
        /// Registers one view set: a main popup that serves many roles, plus the separate popups
        /// for the hold-on, oh-no, show-must-go-on and lose screens.
        /// </summary>
        private static void ConfigureSlotoShowViews(ContainerBuilder builder)
        {
            // One popup registration serves ten view interfaces in the picking presenter's scope.
            // Within one scope every component asking for its own view interface gets the same
            // popup object, and CreateView runs once for that scope.
            builder.Register(c => c.CreateView<SlotoShowGamePopup>())
                .As<IElevatorMiniGamePopup>()
                .As<IElevatorMiniGameViewBackground>()
                .As<IElevatorMiniGameViewPickZone>()
                .As<IElevatorMiniGameViewInventory>()
                .As<IElevatorMiniGameViewLevelTransition>()
                .As<IElevatorMiniGameViewGrabAndGo>()
                .As<IElevatorMiniGameViewLevelIndication>()
                .As<IElevatorMiniGameViewLevelBar>()
                .As<IElevatorMiniGameViewTooltip>()
                .As<IElevatorMiniGameViewInfo>()
                .InScopeOf(typeof(ElevatorMiniGamePresenter));
            
            // The show-over view resolver has no scope, so each resolve builds a new one.
            builder.RegisterType<ElevatorShowOverViewResolver>().As<IElevatorShowOverViewResolver>();
            
            // Hold-on screen
            builder.Register(c => c.CreateView<ElevatorMiniGameHoldOnPopup>())
                .As<IElevatorMiniGameHoldOnPopup>()
                .InScopeOf(typeof(ElevatorMiniGameHoldOnScreenPresenter));
            
            // Each bomb-screen popup is scoped to its own presenter, as the hold-on popup is, so
            // that presenter and its collaborators share one view.
            builder.Register(c => c.CreateView<ElevatorMiniGameOhNoPopup>())
                .As<IElevatorMiniGameOhNoPopup>()
                .InScopeOf(typeof(ElevatorMiniGameOhNoPresenter));
            
            // Tied to the show-must-go-on presenter's scope.
            builder.Register(c => c.CreateView<ElevatorMiniGameShowMustGoOnPopup>())
                .As<IElevatorMiniGameShowMustGoOnPopup>()
                .InScopeOf(typeof(ElevatorMiniGameShowMustGoOnPresenter));
            
            // Tied to the lose presenter's scope, the last of the hero-specific popups.
            builder.Register(c => c.CreateView<ElevatorMiniGameLosePopup>())
                .As<IElevatorMiniGameLosePopup>()
                .InScopeOf(typeof(ElevatorMiniGameLosePresenter));
        }
    }
}
