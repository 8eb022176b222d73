/*
 * Registers the tutorial feature's services, controllers, presenters, rules, commands and proxies
 * with Autofac. Api, service, rules storage and proxy live once per lifetime scope tagged
 * "Authenticated", so they exist only inside that scope and are shared there. Most controllers and
 * presenters are ExternallyOwned, so the code that creates them must dispose them; TutorialHandler
 * and TutorialMainPresenter do this for the presenters. The starter and the command binder are
 * single instances that connect the feature to the orchestrator and the event bus.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.RemoteResourcesExtensions.Registration;
using BRITEVEX.RemoteResourcesExtensions.Repository;
using BRITEVEX.Tutorial.Api;
using BRITEVEX.Tutorial.Api.Api;
using BRITEVEX.Tutorial.Api.Command;
using BRITEVEX.Tutorial.Api.Handler;
using BRITEVEX.Tutorial.Command;
using BRITEVEX.Tutorial.Commands.Challenges.Provider;
using BRITEVEX.Tutorial.Contracts;
using BRITEVEX.Tutorial.Controller;
using BRITEVEX.Tutorial.Controller.Challenges;
using BRITEVEX.Tutorial.Controller.Clans;
using BRITEVEX.Tutorial.Controller.Hero;
using BRITEVEX.Tutorial.Controller.Hero.HeroGallery;
using BRITEVEX.Tutorial.Controller.HiddenObjects;
using BRITEVEX.Tutorial.Controller.OnBoarding;
using BRITEVEX.Tutorial.Controller.OnBoarding.OnBoardingProgress;
using BRITEVEX.Tutorial.Controller.SlotoCards;
using BRITEVEX.Tutorial.EventBus;
using BRITEVEX.Tutorial.GTPC.Coordinator;
using BRITEVEX.Tutorial.Handler;
using BRITEVEX.Tutorial.Handler.Presenter;
using BRITEVEX.Tutorial.Handler.Presenter.Additional;
using BRITEVEX.Tutorial.Migration;
using BRITEVEX.Tutorial.RulesConfig;
using BRITEVEX.Tutorial.RulesConfig.CommonRules;
using BRITEVEX.Tutorial.RulesConfig.Interfaces;
using BRITEVEX.Tutorial.RulesConfig.SpecificRules;
using BRITEVEX.Tutorial.Service;
using BRITEVEX.Tutorial.Service.GTPC.Tutorial;
using BRITEVEX.Tutorial.View.Hero;
using BRITEVEX.Tutorial.View.HiddenObjects;
using BRITEVEX.Tutorial.View.HiddenObjects.Steps;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.CommonControllers;
using SF.Common.Utils;

namespace BRITEVEX.Tutorial.Registration
{
    public class TutorialModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            #region Api

            builder.RegisterType<TutorialApi>().As<ITutorialApi>().InstancePerMatchingLifetimeScope("Authenticated");
            // One TutorialService instance per authenticated scope answers both interfaces, so the
            // handler's IOptimizedTutorialService and ITutorialService users share state.
            builder.RegisterType<TutorialService>().As<ITutorialService>().As<IOptimizedTutorialService>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<TutorialRulesStorage>().As<ITutorialRulesStorage>().InstancePerMatchingLifetimeScope("Authenticated");

            #endregion

            #region Controllers

            builder.RegisterType<TutorialModelsBuilder>().As<ITutorialModelsBuilder>();
            // ExternallyOwned stops Autofac from disposing these at scope end; the controller
            // hierarchy that builds them is responsible for that.
            builder.RegisterType<FeatureTutorialControllerFactory>().AsSelf().As<IFeatureTutorialControllerFactory>().ExternallyOwned();

            builder.RegisterType<OnBoardingTutorialController>().ExternallyOwned();
            builder.RegisterType<OnBoardingExtraAnalyticsController>().ExternallyOwned();
            builder.RegisterType<OnBoardingProgressTutorialController>().ExternallyOwned();
            builder.RegisterType<StepProgressControllerFactory>().ExternallyOwned();
            builder.RegisterType<StepProgressEmptyController>().ExternallyOwned();
            builder.RegisterType<StepSpinProgressController>().ExternallyOwned();
            builder.RegisterType<StepReachLevelProgressController>().ExternallyOwned();
            builder.RegisterType<StepLevelUpProgressController>().ExternallyOwned();
            builder.RegisterType<OnBoardingLevelUpTutorialController>().ExternallyOwned();

            builder.RegisterType<ChallengesTutorialController>().ExternallyOwned();

            builder.RegisterType<MachineTutorialsController>().ExternallyOwned();

            builder.RegisterType<OnBoardingUnlockFeatureTutorialController>().ExternallyOwned();

            builder.RegisterType<SlotoCardsCraftingTutorialController>().ExternallyOwned();

            builder.RegisterType<ClansLobbyTutorialController>().ExternallyOwned();

            builder.RegisterType<TutorialSettings>().As<ITutorialSettings>();
            // Debug and normal handlers sit under separate interfaces, so asking for
            // ITutorialHandler never yields the debug one; resolving IDebugTutorialHandler throws
            // in builds without DEBUG.
            builder.RegisterType<TutorialHandler>().As<ITutorialHandler>();
            builder.RegisterType<DebugTutorialHandler>().As<IDebugTutorialHandler>();
            // The main presenter is disposed by the handler's using block and disposes the extra
            // presenters itself, so Autofac must not dispose them again.
            builder.RegisterType<TutorialMainPresenter>().ExternallyOwned();
            // These are resolved by TutorialMainPresenter with typed parameters for the view,
            // content manager, holder and fade node, so their constructors may take only those
            // plus registered services.
            builder.RegisterType<TutorialFitterPresenter>().ExternallyOwned();
            builder.RegisterType<TutorialHighlightMaskPresenter>().ExternallyOwned();
            builder.RegisterType<TutorialClickableNodesPresenter>().ExternallyOwned();
            builder.RegisterType<HiddenObjectTutorialController>().ExternallyOwned();

            #endregion

            #region Tutorial Rules

            // Rules are registered under shared interfaces, so consumers can resolve all common or
            // all specific rules together as collections.
            builder.RegisterType<AvailableTutorialRule>().As<ICommonTutorialRule>();
            builder.RegisterType<OnBoardingEnabledRule>().As<ISpecificTutorialRule>();

            #endregion

            #region Orchestrator Registration

            // A single starter instance registers the feature with the orchestrator once for the
            // whole container.
            builder.RegisterType<TutorialModuleStarter>()
                   .As<IFeatureModuleStartable>()
                   .SingleInstance();

            builder.RegisterType<TutorialRootController>().ExternallyOwned();

            #endregion

            builder.RegisterType<HiddenObjectTutorialActivator>().ExternallyOwned();
            builder.RegisterType<HiddenObjectStep1>().ExternallyOwned();
            builder.RegisterType<HiddenObjectStep2>().ExternallyOwned();
            builder.RegisterType<HiddenObjectStep3>().ExternallyOwned();
            builder.RegisterType<HiddenObjectStep4>().ExternallyOwned();

            #region Commands

            // Two different ShowTutorialCommand types exist, so each is qualified by its namespace
            // here and below.
            builder.RegisterType<Command.ShowTutorialCommand>().As<IShowTutorialCommand>();
            builder.RegisterType<UpdateTutorialsDataCommand>().As<IUpdateTutorialsDataCommand>();
            builder.RegisterType<IsTutorialAvailableCommand>().As<IIsTutorialAvailableCommand>();
            builder.RegisterType<IsAtLeastOneTutorialAvailableCommand>().As<IIsAtLeastOneTutorialAvailableCommand>();

            #endregion

            #region Video tutorials

            // The global:: prefix points at the external EventBus namespace, which the local
            // BRITEVEX.Tutorial.EventBus namespace would otherwise hide.
            builder.RegisterType<OpenVideoTutorialCommand>().AsSelf().As<global::EventBus.Extensions.Commands.IEventBusCommand>();

            #endregion

            #region EventBus Commands

            // One binder for the container keeps the event-bus command bindings from being set up
            // more than once.
            builder.RegisterType<TutorialCommandBinder>()
                .As<global::EventBus.Extensions.Commands.IEventBusCommandsBinder>()
                .SingleInstance();

            // AsImplementedInterfaces exposes each command under every interface it implements, so
            // the binder and other consumers can find it by any of them.
            builder.RegisterType<CheckTutorialAvailabilityCommand>().AsSelf()
                .AsImplementedInterfaces();
            builder.RegisterType<ProceedTutorialCommand>().AsSelf().AsImplementedInterfaces();
            builder.RegisterType<EventBus.ShowTutorialCommand>().AsSelf().AsImplementedInterfaces();

            #endregion

            #region GameThreadProxies

            // Scoped like the service it wraps, so it is recreated for each authenticated scope.
            builder.RegisterType<TutorialServiceProxy>().As<ITutorialServiceProxy>().InstancePerMatchingLifetimeScope("Authenticated");

            #endregion

            #region Cross Project RemoteRequestCommands

            // Both commands are registered under the "BRITEVEX.Tutorial" key and addressed by the
            // names "CheckAvailability" and "Proceed".
            builder.RegisterCommand<TutorialAvailabilityList, TutorialAvailabilityList, TutorialAvailabilityCommand>("BRITEVEX.Tutorial", "CheckAvailability");
            builder.RegisterCommand<ProceedStep, ProceedStepResult, TutorialProceedCommand>("BRITEVEX.Tutorial", "Proceed");

            #endregion

            #region Heroes

            builder.RegisterType<HeroIntroVideoTutorialController>().ExternallyOwned();
            builder.RegisterType<HeroGalleryTutorialController>().ExternallyOwned();
            // Without a lifetime setting the activators get a new instance per resolve and are
            // disposed with their scope.
            builder.RegisterType<HeroIntroVideoStepActivator>();
            builder.RegisterType<HeroGalleryStepActivator>();
            // Adds a router under the shared IPostLoginRouter interface, alongside whatever other
            // modules register there.
            builder.RegisterType<OnBoardingDirectToMachineRouter>().As<BRITEVEX.Contracts.Routing.IPostLoginRouter>();

            #endregion
        }
    }
}
