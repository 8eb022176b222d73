/*
 * Registers every Saga type with Autofac for one restartable feature scope, whose tag arrives as
 * scope. APIs, services, builders, validators and storages are made once per matching lifetime
 * scope, so they are shared inside it and end with it. Commands, controllers, views, presenters
 * and syncs are mostly created fresh on each resolve and marked externally owned, so the code that
 * resolves them must dispose them itself. Tutorial steps are all registered under one interface so
 * they can be resolved together as a collection.
 */
namespace BRITEVEX.Saga.Registration
{
    using Autofac;
    using API;
    using Assets.Cache;
    using Builder;
    using Command;
    using Controller;
    using Controller.Island;
    using Controller.Lobby;
    using Controller.Machine;
    using Controller.Machine.Panel;
    using Controller.Machine.Panel.Boosters;
    using Controller.Machine.Widget;
    using Controller.Popup;
    using Controller.World;
    using DashPoints.API.Register;
    using Orchestrator.Registration;
    using Rewards;
    using Service;
    using Settings;
    using SF.Common.UI.TextAnimator;
    using Storage;
    using Sync;
    using Tutorial;
    using Tutorial.Controller;
    using Tutorial.Controller.OnlyIslandsFlow;
    using Tutorial.Presenters;
    using Tutorial.Step;
    using Tutorial.Step.Island;
    using Tutorial.Step.World;
    using Tutorial.View;
    using Tutorial.View.OnlyIslandsFlow;
    using Validator;
    using View;
    using View.CollectReward;
    using View.Fog;
    using View.Info;
    using View.Island;
    using View.Island.Tooltip;
    using View.Panel;
    using View.Popup;
    using View.Popup.CollectJackpotPopup;
    using View.Popup.IslandComplete;
    using View.Popup.SagaComplete;
    using View.Presenter;
    using View.Widget;
    using View.World;
    using TutorialIslandViews = Tutorial.View.Island;
    using TutorialWorldViews = Tutorial.View.World;

    /// <summary>
    /// Implements IRestartableModuleBootstrapper: Register takes the scope tag, so the per-scope
    /// registrations are tied to whichever lifetime scope that tag names.
    /// </summary>
    public class SagaBootstrapper : IRestartableModuleBootstrapper
    {
        /// <summary>
        /// scope must be the tag of the lifetime scope these types are resolved from; resolving a
        /// per-matching-scope type outside a scope with that tag makes Autofac throw.
        /// </summary>
        public void Register(string scope, ContainerBuilder builder)
        {
            // DashPoints API registrations go into the same builder under the same scope tag,
            // parameterised by the Saga info provider type.
            DashPointsApiBootstrapper<SagaDashesApiInfoProvider>.Register(scope, builder);
            
            // Each of these is one instance per tagged scope, exposed through its interface rather
            // than registered as its own class.
            builder.RegisterType<SagaApi>().As<ISagaApi>().InstancePerMatchingLifetimeScope(scope);
            // Everything resolved in one Saga scope that depends on ISagaService receives the same
            // service object.
            builder.RegisterType<SagaService>().As<ISagaService>().InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<SagaMissionsBoostersService>().As<ISagaMissionsBoostersService>().InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<SagaModelsBuilder>().As<ISagaModelsBuilder>().InstancePerMatchingLifetimeScope(scope);
            // The validator is per scope too, so it is built once and reused by every resolve
            // within that scope.
            builder.RegisterType<SagaDataValidator>().As<ISagaDataValidator>().InstancePerMatchingLifetimeScope(scope);
            
            // One registration with two services: resolving SagaUserStateStorage directly or as
            // ISagaNavigationStorage yields the same instance within a scope.
            builder.RegisterType<SagaUserStateStorage>().AsSelf().As<ISagaNavigationStorage>().InstancePerMatchingLifetimeScope(scope);
            // Both storage interfaces are served by one shared object per scope, so the
            // combined-models and current-island views of storage refer to the same instance.
            builder.RegisterType<SagaIslandCombinedModelsStorage>().As<ISagaIslandCombinedModelsStorage>().As<ISagaCurrentIslandStorage>().InstancePerMatchingLifetimeScope(scope);

            // No lifetime is set, so a new provider is made on each resolve; ExternallyOwned keeps
            // the container from disposing it.
            builder.RegisterType<SagaDynamicAssetsProvider>().ExternallyOwned();
            // InstancePerDependency is also Autofac's default and is only spelled out here;
            // without ExternallyOwned, the owning lifetime scope disposes the instance if it is
            // disposable.
            builder.RegisterType<SagaRewardsProvider>().AsSelf().InstancePerDependency();
            // Only ITextAnimator is exposed; a new animator is made per resolve and, unlike the UI
            // types below, is left to the container to dispose.
            builder.RegisterType<TextAnimator>().As<ITextAnimator>();
            
            // Registered as its own type only, with the default per-resolve lifetime and
            // container-managed disposal.
            builder.RegisterType<SagaAssetsCachingService>();
            // Settings are resolved through ISagaSettings and, with no lifetime given, are rebuilt
            // on each resolve rather than shared per scope.
            builder.RegisterType<SagaSettings>().As<ISagaSettings>();

            // Command objects are created per resolve and externally owned, so each user disposes
            // its own command when done.
            builder.RegisterType<SagaBuildIslandBackgroundCommand>().ExternallyOwned();
            builder.RegisterType<SagaCollectRewardCommand>().ExternallyOwned();
            builder.RegisterType<SagaGetWorldMapConfigCommand>().ExternallyOwned();
            builder.RegisterType<SagaGetTaskDescriptionCommand>().ExternallyOwned();
            builder.RegisterType<SagaGetBoosterPaymentOptionCommand>().ExternallyOwned();
            builder.RegisterType<SagaBuyMissionBoosterCommand>().ExternallyOwned();
            builder.RegisterType<SagaGetIslandCombinedModelCommand>().ExternallyOwned();
            builder.RegisterType<CollectJackpotStepCommand>().ExternallyOwned();

            // Controllers follow the same rule; SagaRootController is also the root controller
            // type handed to SagaFeatureStarter's base class.
            builder.RegisterType<SagaRootController>().ExternallyOwned();
            builder.RegisterType<SagaLobbyMainController>().ExternallyOwned();
            builder.RegisterType<SagaLobbyIconActivationController>().ExternallyOwned();
            builder.RegisterType<SagaActionsController>().ExternallyOwned();
            builder.RegisterType<SagaWorldMainController>().ExternallyOwned();
            // Main controllers for world, island and machine are separate registrations, and each
            // resolve gives a new instance rather than a shared one.
            builder.RegisterType<SagaIslandMainController>().ExternallyOwned();
            builder.RegisterType<SagaMachineMainController>().ExternallyOwned();
            builder.RegisterType<SagaPanelActivationController>().ExternallyOwned();
            builder.RegisterType<SagaPanelController>().ExternallyOwned();
            builder.RegisterType<SagaMissionBoostersController>().ExternallyOwned();
            builder.RegisterType<SagaWidgetActivationController>().ExternallyOwned();
            builder.RegisterType<SagaWidgetController>().ExternallyOwned();
            builder.RegisterType<SagaCollectRewardController>().ExternallyOwned();
            builder.RegisterType<SagaMissionCompletedController>().ExternallyOwned();
            builder.RegisterType<SagaMissionCompletedActivationController>().ExternallyOwned();
            builder.RegisterType<SagaIslandCompletePopupController >().ExternallyOwned();
            builder.RegisterType<SagaIslandCollectJackpotPopupController >().ExternallyOwned();
            builder.RegisterType<SagaCompletePopupController>().ExternallyOwned();
            builder.RegisterType<SagaInfoPopupController>().ExternallyOwned();
            builder.RegisterType<SagaIslandExpirationActivationController>().ExternallyOwned();
            // Expiration controllers come as an activation and a main pair, as do the panel,
            // widget and mission-completed controllers; all are externally owned.
            builder.RegisterType<SagaIslandExpirationController>().ExternallyOwned();
            builder.RegisterType<SagaCommunicationController>().ExternallyOwned();
            builder.RegisterType<SagaIslandRunnerController>().ExternallyOwned();
            builder.RegisterType<IslandsTutorialController>().ExternallyOwned();
            builder.RegisterType<SagaStreakCollectRewardsController >().ExternallyOwned();
            builder.RegisterType<SagaStreakInfoPopupController>().ExternallyOwned();

            // Views are created per resolve and not disposed by the container; whoever resolves a
            // view owns its lifetime.
            builder.RegisterType<SagaWorldView>().ExternallyOwned();
            builder.RegisterType<SagaIslandView>().ExternallyOwned();
            builder.RegisterType<SagaIslandGateView>().ExternallyOwned();
            builder.RegisterType<SagaIslandExitView>().ExternallyOwned();
            builder.RegisterType<SagaIslandPrizeView>().ExternallyOwned();
            builder.RegisterType<SagaIslandExitView>().ExternallyOwned();
            builder.RegisterType<SagaIslandMachineView>().ExternallyOwned();
            builder.RegisterType<SagaIslandJackpotView>().ExternallyOwned();
            builder.RegisterType<SagaPanelView>().ExternallyOwned();
            builder.RegisterType<SagaPanelProgressItemView>().ExternallyOwned();
            builder.RegisterType<SagaWidgetView>().ExternallyOwned();
            builder.RegisterType<SagaCloudView>().ExternallyOwned();
            // The fog initializer and manager are exposed only through their interfaces, each
            // resolve giving a new externally owned instance.
            builder.RegisterType<SagaFogInitializer>().As<ISagaFogInitializer>().ExternallyOwned();
            builder.RegisterType<SagaFogManager>().As<ISagaFogManager>().ExternallyOwned();
            builder.RegisterType<SagaCollectRewardRewardPopup>().ExternallyOwned();
            builder.RegisterType<SagaRewardItemView>().ExternallyOwned();
            builder.RegisterType<SagaPointsRewardItemView>().ExternallyOwned();
            builder.RegisterType<SagaWorldIslandView>().ExternallyOwned();
            builder.RegisterType<SagaWorldIslandPathView>().ExternallyOwned();
            builder.RegisterType<SagaWorldBackground>().ExternallyOwned();
            builder.RegisterType<SagaWorldRewardView>().ExternallyOwned();
            builder.RegisterType<SagaMissionCompletedPopup>().ExternallyOwned();
            builder.RegisterType<SagaIslandCompletePopup>().ExternallyOwned();
            builder.RegisterType<SagaCompletePopup>().ExternallyOwned();
            // Popup views such as the jackpot, island-complete and saga-complete popups are per
            // resolve, so resolving the same popup twice yields two separate instances.
            builder.RegisterType<SagaCollectJackpotPopup>().ExternallyOwned();
            builder.RegisterType<SagaStepTooltipView>().ExternallyOwned();
            builder.RegisterType<SagaStepRewardView>().ExternallyOwned();
            builder.RegisterType<SagaInfoPopup>().ExternallyOwned();
            builder.RegisterType<SagaInfoPageArrow>().ExternallyOwned();
            builder.RegisterType<SagaInfoPageDot>().ExternallyOwned();
            builder.RegisterType<SagaWorldEventIslandView>().ExternallyOwned();
            builder.RegisterType<SagaIslandStepStatusView>().ExternallyOwned();
            builder.RegisterType<SagaStreakCollectRewardPopup>().ExternallyOwned();
            builder.RegisterType<SagaStreakRewardItemView>().ExternallyOwned();
            builder.RegisterType<SagaStreakInfoPopup>().ExternallyOwned();
            builder.RegisterType<SagaStreakInfoPopupRewardItemView>().ExternallyOwned();

            // Presenters are built per resolve as well; the container never disposes them, so
            // their owners must.
            builder.RegisterType<SagaWorldPresenter>().ExternallyOwned();
            builder.RegisterType<SagaIslandPresenter>().ExternallyOwned();
            builder.RegisterType<SagaMachineStepPresenter>().ExternallyOwned();
            builder.RegisterType<SagaMachineStepIslandFlowPresenter>().ExternallyOwned();
            builder.RegisterType<SagaGateStepPresenter>().ExternallyOwned();
            builder.RegisterType<SagaPrizeStepPresenter>().ExternallyOwned();
            builder.RegisterType<SagaExitStepPresenter>().ExternallyOwned();
            // Widget presenters for timer, progress, state and dynamic icon are separate types,
            // each resolved independently.
            builder.RegisterType<SagaWidgetTimerPresenter>().ExternallyOwned();
            builder.RegisterType<SagaPanelProgressItemPresenter>().ExternallyOwned();
            builder.RegisterType<SagaMissionProgressBoosterPresenter>().ExternallyOwned();
            builder.RegisterType<SagaWidgetProgressPresenter>().ExternallyOwned();
            builder.RegisterType<SagaWidgetStatePresenter>().ExternallyOwned();
            builder.RegisterType<SagaWidgetDynamicIconPresenter>().ExternallyOwned();
            builder.RegisterType<SagaWorldIslandPresenter>().ExternallyOwned();
            builder.RegisterType<SagaWorldIslandPathPresenter>().ExternallyOwned();
            builder.RegisterType<SagaCollectRewardPopupPresenter>().ExternallyOwned();
            builder.RegisterType<SagaMissionCompletedPopupPresenter>().ExternallyOwned();
            builder.RegisterType<SagaCollectJackpotPopupPresenter>().ExternallyOwned();
            builder.RegisterType<SagaIslandCompletePopupPresenter>().ExternallyOwned();
            builder.RegisterType<SagaCompletePopupPresenter>().ExternallyOwned();
            builder.RegisterType<SagaStepTooltipPresenter>().ExternallyOwned();
            builder.RegisterType<SagaNavigationTooltipPresenter>().ExternallyOwned();
            builder.RegisterType<SagaInfoPopupPresenter>().ExternallyOwned();
            builder.RegisterType<SagaWorldEventIslandPresenter>().ExternallyOwned();
            builder.RegisterType<SagaPanelPresenter>().ExternallyOwned();
            builder.RegisterType<SagaIslandNavigationPresenter>().ExternallyOwned();
            builder.RegisterType<SagaStepStatusPresenter>().ExternallyOwned();
            builder.RegisterType<SagaJackpotPrizePresenter>().ExternallyOwned();
            builder.RegisterType<SagaStreakCollectRewardPopupPresenter>().ExternallyOwned();
            builder.RegisterType<SagaStreakInfoPopupPresenter>().ExternallyOwned();

            // Spin and animation syncs are likewise new per resolve and externally owned.
            builder.RegisterType<SagaMachineSpinSync>().ExternallyOwned();
            builder.RegisterType<SagaUpdateAnimationSync>().ExternallyOwned();

            // Unlike the other commands, this one is not externally owned, so the lifetime scope
            // it is resolved from disposes it if it is disposable.
            builder.RegisterType<SagaLoadTutorialAssetsCommand>();
            // The tutorial controller is externally owned, unlike the assets command registered
            // just before it.
            builder.RegisterType<SagaTutorialController>().ExternallyOwned();

            // All thirteen steps share one service, so resolving IEnumerable<ISagaTutorialStep>
            // returns every step in registration order, while resolving a single ISagaTutorialStep
            // returns the last one registered, SagaTutorialEventIslandStep.
            builder.RegisterType<SagaTutorialEnterMachineStep>().As<ISagaTutorialStep>();
            builder.RegisterType<SagaTutorialStarsCollectedStep>().As<ISagaTutorialStep>();
            builder.RegisterType<SagaTutorialBackToMapStep>().As<ISagaTutorialStep>();
            builder.RegisterType<SagaTutorialBranchMachineStep>().As<ISagaTutorialStep>();
            builder.RegisterType<SagaTutorialGateStep>().As<ISagaTutorialStep>();
            builder.RegisterType<SagaTutorialPrizeChestStep>().As<ISagaTutorialStep>();
            builder.RegisterType<SagaTutorialExitStep>().As<ISagaTutorialStep>();
            builder.RegisterType<SagaTutorialWelcomeStep>().As<ISagaTutorialStep>();
            builder.RegisterType<SagaTutorialEnterIslandStep>().As<ISagaTutorialStep>();
            builder.RegisterType<SagaTutorialIslandStarsStep>().As<ISagaTutorialStep>();
            builder.RegisterType<SagaTutorialBranchIslandStep>().As<ISagaTutorialStep>();
            builder.RegisterType<SagaTutorialNewIslandStep>().As<ISagaTutorialStep>();
            builder.RegisterType<SagaTutorialEventIslandStep>().As<ISagaTutorialStep>();

            // Tutorial presenters and views below are per resolve and externally owned, like their
            // non-tutorial counterparts.
            builder.RegisterType<SagaTutorialStepPresenter>().ExternallyOwned();
            builder.RegisterType<SagaTutorialFitterPresenter>().ExternallyOwned();
            builder.RegisterType<SagaTutorialWelcomeViewPresenter>().ExternallyOwned();

            builder.RegisterType<TutorialIslandViews.SagaTutorialMachineBranchingArrowView>().ExternallyOwned();
            builder.RegisterType<SagaTutorialBranchingTextView>().ExternallyOwned();
            builder.RegisterType<TutorialIslandViews.SagaTutorialGateView>().ExternallyOwned();
            builder.RegisterType<TutorialIslandViews.SagaTutorialEnterMachineView>().ExternallyOwned();
            // World-side tutorial views are named through the TutorialWorldViews alias and
            // island-side ones through TutorialIslandViews, while the unaliased branching text
            // view comes from the imported namespaces.
            builder.RegisterType<TutorialWorldViews.SagaTutorialEnterIslandView>().ExternallyOwned();
            builder.RegisterType<TutorialWorldViews.SagaTutorialNewIslandView>().ExternallyOwned();
            builder.RegisterType<TutorialWorldViews.SagaTutorialIslandStarsStepView>().ExternallyOwned();
            builder.RegisterType<TutorialIslandViews.SagaTutorialStarsCollectedView>().ExternallyOwned();
            builder.RegisterType<TutorialIslandViews.SagaTutorialExitView>().ExternallyOwned();
            builder.RegisterType<TutorialIslandViews.SagaTutorialPrizeChestView>().ExternallyOwned();
            builder.RegisterType<TutorialWorldViews.SagaTutorialWelcomeView>().ExternallyOwned();
            builder.RegisterType<TutorialWorldViews.SagaTutorialIslandBranchingArrowView>().ExternallyOwned();
            builder.RegisterType<TutorialIslandViews.SagaTutorialBackToMapView>().ExternallyOwned();
            builder.RegisterType<TutorialIslandViews.SagaTutorialEventIslandView>().ExternallyOwned();

            // Tutorial tooltip, popup and scrolling views end the list, again new per resolve and
            // left for whoever resolves them to dispose.
            builder.RegisterType<SagaTutorialGateTooltipView>().ExternallyOwned();
            builder.RegisterType<SagaTutorialChestTooltipView>().ExternallyOwned();
            builder.RegisterType<SagaTutorialPromoIslandTooltipView>().ExternallyOwned();
            builder.RegisterType<SagaTutorialCollectedStarsTooltipView >().ExternallyOwned();
            builder.RegisterType<SagaTutorialNewMachineUnlockedTooltipView >().ExternallyOwned();
            builder.RegisterType<SagaTutorialEnterFirstMachineTooltipView >().ExternallyOwned();
            builder.RegisterType<SagaTutorialJackpotTooltipView >().ExternallyOwned();
            builder.RegisterType<SagaTutorialWelcomePopupView >().ExternallyOwned();
            builder.RegisterType<SagaTutorialScrollingView>().ExternallyOwned();
        }
    }
}
