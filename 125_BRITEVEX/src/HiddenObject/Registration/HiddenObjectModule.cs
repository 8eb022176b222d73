/*
 * Registers the hidden-object types with the Autofac container and sets how long each lives.
 * Controllers, views, popups, handlers and most commands are ExternallyOwned: the container
 * creates them but never disposes them, so whoever resolves them must. Models and builders exist
 * once per lifetime scope, so types resolved in one scope share the same story, feature and bet
 * models. The API, the service, the settings and the messaging service are shared within the
 * nearest enclosing scope tagged Authenticated. The event aggregator, event binder, storages and
 * random provider are single instances for the container's life.
 */
namespace BRITEVEX.HiddenObject.Registration
{
    using Common;
    using Controller;
    using Service;
    using UI;

    using Autofac;
    using BRITEVEX.AutofacExtensions;
    using Orchestrator.Registration;
    using Segmentation.API;
    using SF.Common.Controllers.Infra;
    using BRITEVEX.AutofacExtensions.Factories;
    using Model;
    using Model.Builder;
    using Storage;
    using Command;
    using Api;
    using Analytics;
    using Widget;
    using EventBus.Extensions.Commands;
    using SF.Common.Utils;
    using Monosyne.Threading;

    public class HiddenObjectModule :
        IModuleBootstrapper
    {
        public void Register(
            ContainerBuilder builder)
        {
            // singletons
            builder.RegisterType<HiddenObjectEventAggregator>()
                   .As<IHiddenObjectEventAggregator>()
                   .SingleInstance();      

            // externally owned
            builder.RegisterType<HiddenObjectAutoHintOfferController>()
                   .ExternallyOwned();
           

            // Exposed only as IModuleStartable, so it must be requested through that interface.
            // Resolving HiddenObjectModuleStarter by its own type fails.
            builder.RegisterType<HiddenObjectModuleStarter>()
                   .As<IModuleStartable>()
                   .ExternallyOwned();
           
            // HiddenObjectModuleStarter builds this controller through IControllerFactory and
            // hands it to the modules orchestrator, which then owns its disposal.
            builder.RegisterType<HiddenObjectRootController>()
                   .ExternallyOwned();

            builder.RegisterType<HiddenObjectMachineController>()
                   .ExternallyOwned();

            builder.RegisterType<HiddenObjectArenaController>()
                   .ExternallyOwned();

            builder.RegisterType<HiddenObjectInfoController>()
                   .ExternallyOwned();

            builder.RegisterType<HiddenObjectGameController>()
                   .ExternallyOwned();

            builder.RegisterType<HiddenObjectGameMissClickHandler>()
                   .ExternallyOwned();
            builder.RegisterType<HiddenObjectGameHintUsedHandler>()
                    .ExternallyOwned();

            builder.RegisterType<HiddenObjectTimeIsUpPopup>()
                    .ExternallyOwned();

            // commands
            builder.RegisterType<HiddenObjectShowVideoCommand>()
                   .ExternallyOwned();
            // Unlike the other commands, this one is not ExternallyOwned. Each resolve creates a
            // new instance, and the container disposes it, if disposable, when the resolving scope
            // ends.
            builder.RegisterType<HiddenObjectShowGameScreenCommand>();
            
            // ui
            builder.RegisterType<HiddenObjectMachineSidePanelView>()
                   .ExternallyOwned();

            builder.RegisterType<HiddenObjectGameScreenView>()
                   .ExternallyOwned();

            builder.RegisterType<HiddenObjectMachineItemView>()
                   .ExternallyOwned();

            builder.RegisterType<HiddenObjectItemCollectedPopup>()
                   .ExternallyOwned();

            builder.RegisterType<HiddenObjectRoundTimeIsUpPopup>()
                    .ExternallyOwned();

            builder.RegisterType<HiddenObjectInfoPopup>()
                   .ExternallyOwned();
            
            builder.RegisterType<HiddenObjectStoryFinishPopup>()
                    .ExternallyOwned();

            builder.RegisterType<HiddenObjectAllItemsFoundPopup>()
                   .ExternallyOwned();
            
            builder.RegisterType<HiddenObjectGameGoalItemView>()
                   .ExternallyOwned();

            builder.RegisterType<HiddenObjectMinigameErrorPopup>()
                    .ExternallyOwned();

            builder.RegisterType<HiddenObjectRoundIntroView>()
                   .ExternallyOwned();

            // tutorial
            builder.RegisterType<HiddenObjectTutorialStarterController>()
                   .ExternallyOwned();

            // common
            builder.RegisterType<HiddenObjectDynamicAssetsProvider>()
                   .ExternallyOwned();

            // models
            builder.RegisterType<HiddenObjectFeatureModel>()
                   .As<IHiddenObjectFeatureModel>()
                   .InstancePerLifetimeScope();

            // The builders and the story model share one lifetime scope.
            // HiddenObjectStoryModelBuilder therefore receives the same HiddenObjectStoryModel
            // instance as other types in that scope, and they see its UpdateModel changes.
            builder.RegisterType<HiddenObjectRoundEndModelBuilder>()
                   .InstancePerLifetimeScope();

           
            builder.RegisterType<HiddenObjectStoryModelBuilder>()
                .InstancePerLifetimeScope();

            builder.RegisterType<HiddenObjectStoryRewardModelBuilder>()
                .InstancePerLifetimeScope();

            builder.RegisterType<HiddenObjectStoryModel>()
                .InstancePerLifetimeScope();

            // api
            builder.RegisterType<HiddenObjectApi>()
                   .As<IHiddenObjectApi>()
                   .InstancePerMatchingLifetimeScope("Authenticated");
            
            // Resolving this outside a scope nested in one tagged Authenticated fails. Inside such
            // a scope, one instance is shared.
            builder.RegisterType<HiddenObjectService>()
                   .As<IHiddenObjectService>()
                   .InstancePerMatchingLifetimeScope("Authenticated");
            
            // services
            builder.RegisterType<HiddenObjectProgressMessagingService>()
                   .InstancePerMatchingLifetimeScope("Authenticated");
            
            builder.RegisterType<HiddenObjectSettings>()
                   .InstancePerMatchingLifetimeScope("Authenticated");
           

            // No lifetime is given, so each resolve creates a new instance, disposed with the
            // resolving scope if disposable.
            builder.RegisterType<HiddenObjectExtraTimeService>()
                   .As<IHiddenObjectExtraTimeService>();

            // commands

            builder.RegisterType<GetTimeLeftInRoundCommand>()
                   .AsSelf()
                   .As<IEventBusCommand>();
            
            // Registered as itself and as IEventBusCommandsBinder under one single instance, so
            // both requests return the same object.
            builder.RegisterType<HiddenObjectEventBinder>()
                .AsSelf()
                .As<IEventBusCommandsBinder>()
                .SingleInstance();

            builder.RegisterType<HiddenObjectTutorialNodeHighlighter>()
                   .ExternallyOwned();

            // One per lifetime scope, so controllers resolved in the same scope observe the same
            // BetInfo property.
            builder.RegisterType<HiddenObjectBetModel>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<HiddenObjectWidgetController>()
                   .ExternallyOwned();

            builder.RegisterType<HiddenObjectWidgetView>()
                   .ExternallyOwned();

            builder.RegisterType<HiddenObjectTimeIsUpController>()
                   .ExternallyOwned();

            // AsSelf together with the interface under SingleInstance gives one shared storage,
            // whether it is requested by class or by interface.
            builder.RegisterType<HiddenObjectInfoStorage>()
                .AsSelf()
                .As<IHiddenObjectInfoStorage>()
                .SingleInstance();

            // Same sharing rule as the info storage: one hints storage for both the class and the
            // interface.
            builder.RegisterType<HiddenObjectHintsStorage>()
                   .AsSelf()
                   .As<IHiddenObjectHintsStorage>()
                   .SingleInstance();

            builder.RegisterType<HiddenObjectShowOfferCommand>()
                .ExternallyOwned();

            // Each consumer gets its own analytics object.
            builder.RegisterType<HiddenObjectAnalytics>()
                   .As<IHiddenObjectAnalytics>();

            // One RandomProvider for the whole container, exposed only as IRandomProvider.
            builder.RegisterType<RandomProvider>()
                   .As<IRandomProvider>()
                   .SingleInstance();
        }
    }
}
