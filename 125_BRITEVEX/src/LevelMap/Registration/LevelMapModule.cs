/*
 * Registers the level map feature's controllers, services, builders, commands, presenters and
 * views with an Autofac ContainerBuilder, with helper methods grouping the map popup, new feature,
 * surprise gift and open machines parts. Three lifetimes are used. The repository is one shared
 * instance. The API, service, customizer factory, analytics and popup items factory get one
 * instance per lifetime scope tagged "Authenticated". Everything else gets a new instance per
 * resolve. Most per-resolve types are externally owned, so the container does not dispose them and
 * whoever resolves them must.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.LevelMap.Api;
using BRITEVEX.LevelMap.Api.Builder;
using BRITEVEX.LevelMap.Api.Builder.Contract;
using BRITEVEX.LevelMap.Api.Builder.SkuData;
using BRITEVEX.LevelMap.API.Provider;
using BRITEVEX.LevelMap.Analytics;
using BRITEVEX.LevelMap.Commands;
using BRITEVEX.LevelMap.Controller;
using BRITEVEX.LevelMap.Customizing;
using BRITEVEX.LevelMap.FeaturesManagement;
using BRITEVEX.LevelMap.FeaturesManagement.Collector;
using BRITEVEX.LevelMap.FeaturesManagement.Contract;
using BRITEVEX.LevelMap.MapPopup;
using BRITEVEX.LevelMap.MapPopup.Builder;
using BRITEVEX.LevelMap.MapPopup.Command;
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.Factory;
using BRITEVEX.LevelMap.MapPopup.ItemsProduction;
using BRITEVEX.LevelMap.MapPopup.Presenter;
using BRITEVEX.LevelMap.MapPopup.Presenter.Items;
using BRITEVEX.LevelMap.MapPopup.View;
using BRITEVEX.LevelMap.NewFeature;
using BRITEVEX.LevelMap.NewFeature.Contract;
using BRITEVEX.LevelMap.NewFeature.View;
using BRITEVEX.LevelMap.Repository;
using BRITEVEX.LevelMap.Settings;
using BRITEVEX.LevelMap.Service;
using BRITEVEX.LevelMap.SurpriseGift;
using BRITEVEX.LevelMap.SurpriseGift.Contract;
using BRITEVEX.LevelMap.SurpriseGift.View;
using BRITEVEX.LevelMap.OpenMachines;
using BRITEVEX.LevelMap.OpenMachines.SceneFactory;
using BRITEVEX.LevelMap.OpenMachines.View;
using BRITEVEX.LevelMap.Util;
using BRITEVEX.LevelMap.Widget;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.LevelMap.Registration
{
    public class LevelMapModule : IModuleBootstrapper
    {
        /// <summary>
        /// Core services come first, then the helper methods. Autofac reads these registrations
        /// only when the container is built, so their order matters only among registrations of the
        /// same service.
        /// </summary>
        public void Register(ContainerBuilder builder)
        {
            // Exposed only as IFeatureModuleStartable: with As and no AsSelf, Autofac does not
            // resolve the concrete LevelMapModuleStarter type. It is neither scoped nor externally
            // owned, so each resolve gets a new instance and the owning scope disposes it if it is
            // disposable.
            builder.RegisterType<LevelMapModuleStarter>()
                   .As<IFeatureModuleStartable>();

            // Registered as its own type and externally owned.
            // LevelMapModuleStarter.BuildRootController creates it through the controller factory,
            // and the container will not dispose it.
            builder.RegisterType<LevelMapRootController>()
                   .ExternallyOwned();

            // Widget
            builder.RegisterType<LevelMapWidgetController>()
                   .ExternallyOwned();

            // One instance per lifetime scope tagged "Authenticated", shared with that scope's
            // children. Resolving it, or anything depending on it, from a scope with no such
            // tagged ancestor throws.
            builder.RegisterType<LevelMapApi>()
                   .As<ILevelMapApi>()
                   .InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<LevelMapService>()
                   .As<ILevelMapService>()
                   .InstancePerMatchingLifetimeScope("Authenticated");

            // One registration with two services, so ILevelMapRepository and
            // ILevelMapAvailabilityProvider resolve to the same instance for the life of the
            // container, and state written through one is read through the other. It is not
            // externally owned, so disposing the container disposes it, which ends its event bus
            // subscription.
            builder.RegisterType<LevelMapRepository>()
                   .As<ILevelMapRepository>()
                   .As<ILevelMapAvailabilityProvider>()
                   .SingleInstance();

            // Builders are created anew on each resolve and, being externally owned, are disposed
            // by their consumers rather than by the container.
            builder.RegisterType<LevelMapModelBuilder>()
                   .As<ILevelMapModelBuilder>()
                   .ExternallyOwned();

            builder.RegisterType<LevelMapMilestoneModelBuilder>()
                   .As<ILevelMapMilestoneModelBuilder>()
                   .ExternallyOwned();

            builder.RegisterType<LevelMapRewardModelBuilder>()
                   .As<ILevelMapRewardModelBuilder>()
                   .ExternallyOwned();

            builder.RegisterType<LevelMapCollectedRewardModelBuilder>()
                   .As<ILevelMapCollectedRewardModelBuilder>()
                   .ExternallyOwned();

            builder.RegisterType<LevelMapUserProgressModelBuilder>()
                   .As<ILevelMapUserProgressModelBuilder>()
                   .ExternallyOwned();

            builder.RegisterType<LevelMapMilestoneAchievedModelBuilder>()
                   .As<ILevelMapMilestoneAchievedModelBuilder>()
                   .ExternallyOwned();

            // All fourteen SKU-data builders here share one service type. Resolving
            // IEnumerable<ILevelMapSkuDataModelBuilder> yields each of them in registration order.
            // Resolving a single ILevelMapSkuDataModelBuilder yields the last one registered,
            // LevelMapOpenMachinesModelBuilder, so moving or adding registrations changes that
            // result.
            builder.RegisterType<LevelMapCoinsSkuDataModelBuilder>()
                   .As<ILevelMapSkuDataModelBuilder>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapGemsSkuDataModelBuilder>()
                   .As<ILevelMapSkuDataModelBuilder>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapSlotoCardsSkuDataModelBuilder>()
                   .As<ILevelMapSkuDataModelBuilder>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapStarDiceSkuDataModelBuilder>()
                   .As<ILevelMapSkuDataModelBuilder>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapPromoSkuDataModelBuilder>()
                   .As<ILevelMapSkuDataModelBuilder>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapLevelBoomSkuDataModelBuilder>()
                   .As<ILevelMapSkuDataModelBuilder>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapBallinkoSkuDataModelBuilder>()
                   .As<ILevelMapSkuDataModelBuilder>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapOpenPiggySkuDataModelBuilder>()
                   .As<ILevelMapSkuDataModelBuilder>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapOpenClansSkuDataModelBuilder>()
                   .As<ILevelMapSkuDataModelBuilder>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapOpenAlbumSkuDataModelBuilder>()
                   .As<ILevelMapSkuDataModelBuilder>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapClubPointsSkuDataModelBuilder>()
                   .As<ILevelMapSkuDataModelBuilder>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapFreePiggySkuDataModelBuilder>()
                   .As<ILevelMapSkuDataModelBuilder>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapFreePinataSkuDataModelBuilder>()
                   .As<ILevelMapSkuDataModelBuilder>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapOpenMachinesModelBuilder>()
                   .As<ILevelMapSkuDataModelBuilder>()
                   .ExternallyOwned();

            // No lifetime is set, so each resolve gets a new LevelMapSettings. Because it is not
            // externally owned, the resolving scope disposes it if it implements IDisposable.
            builder.RegisterType<LevelMapSettings>()
                   .As<ILevelMapSettings>();

            builder.RegisterType<LevelMapMilestoneCustomizerFactory>()
                   .As<ILevelMapMilestoneCustomizerFactory>()
                   .InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<LevelMapAnalytics>()
                   .As<ILevelMapAnalytics>()
                   .InstancePerMatchingLifetimeScope("Authenticated");

            // Only the map popup helper takes the scope tag as an argument, so its items factory
            // lives in the same "Authenticated" scope as the services above.
            RegisterMapPopupComponents("Authenticated", builder);
            RegisterNewFeatureComponents(builder);
            RegisterSurpriseGiftComponents(builder);
            RegisterOpenMachinesComponents(builder);
            RegisterCommands(builder);
            RegisterViews(builder);
        }

        /// <summary>
        /// The scope tag is applied only to LevelMapItemsFactory; every other type here is created
        /// per resolve and is externally owned.
        /// </summary>
        private static void RegisterMapPopupComponents(string scope, ContainerBuilder builder)
        {
            builder.RegisterType<LevelMapItemsFactory>()
                   .InstancePerMatchingLifetimeScope(scope);

            builder.RegisterType<LevelMapPopupPrepareDataCommand>()
                   .ExternallyOwned();

            builder.RegisterType<LevelMapCollectLastMilestoneCommand>()
                   .ExternallyOwned();

            builder.RegisterType<LevelMapPopupScenesFactory>()
                   .As<ILevelMapPopupScenesFactory>()
                   .ExternallyOwned();

            builder.RegisterType<LevelMapScrollConfigBuilder>()
                   .As<ILevelMapScrollConfigBuilder>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapPopupViewModelBuilder>()
                   .As<ILevelMapPopupViewModelBuilder>()
                   .ExternallyOwned();

            // The popup controller, builders and presenters are resolved as concrete types, since
            // none of them is given an As service.
            builder.RegisterType<LevelMapPopupController>()
                   .ExternallyOwned();

            builder.RegisterType<SingleControllerBuilder>()
                   .ExternallyOwned();

            builder.RegisterType<LevelMapPopupBuilder>()
                   .ExternallyOwned();

            builder.RegisterType<LevelMapPopupItemsScrollPresenter>()
                   .ExternallyOwned();

            builder.RegisterType<LevelMapPopupBehaviourPresenter>()
                   .ExternallyOwned();

            builder.RegisterType<LevelMapPopupEvteriaCityPresenter>()
                   .ExternallyOwned();

            builder.RegisterType<LevelMapPopupAvatarPresenter>()
                   .ExternallyOwned();

            builder.RegisterType<LevelMapPopupFinishPresenter>()
                   .ExternallyOwned();

            builder.RegisterType<LevelMapLevelItemPresenter>()
                   .ExternallyOwned();

            builder.RegisterType<LevelMapMilestoneItemPresenter>()
                   .ExternallyOwned();

            builder.RegisterType<LevelMapWidgetPresenter>()
                   .ExternallyOwned();
        }
        /// <summary>
        /// Registers eleven reward collectors under ILevelMapRewardCollector. As with the SKU-data
        /// builders, resolving an IEnumerable of that interface returns all eleven in this order,
        /// and a single resolve returns LevelMapDoubleXpRewardCollector.
        /// </summary>
        private static void RegisterNewFeatureComponents(ContainerBuilder builder)
        {
            builder.RegisterType<LevelMapNewFeatureScenesFactory>()
                   .As<ILevelMapNewFeatureSceneFactory>()
                   .ExternallyOwned();

            builder.RegisterType<LevelMapNewFeatureController>()
                   .ExternallyOwned();

            builder.RegisterType<LevelMapNewFeaturePresenter>()
               .ExternallyOwned();

            builder.RegisterType<LevelMapRewardCollectorProvider>()
                .As<ILevelMapRewardCollectorProvider>()
                .ExternallyOwned();

            builder.RegisterType<LevelMapBallinkoRewardCollector>()
                .As<ILevelMapRewardCollector>()
                .ExternallyOwned();
            builder.RegisterType<LevelMapClansRewardCollector>()
                .As<ILevelMapRewardCollector>()
                .ExternallyOwned();
            builder.RegisterType<LevelMapCollectiblesRewardCollector>()
                .As<ILevelMapRewardCollector>()
                .ExternallyOwned();
            builder.RegisterType<LevelMapOpenPiggyRewardCollector>()
                .As<ILevelMapRewardCollector>()
                .ExternallyOwned();
            builder.RegisterType<LevelMapEvteriaClubRewardCollector>()
                .As<ILevelMapRewardCollector>()
                .ExternallyOwned();
            builder.RegisterType<LevelMapSurpriseGiftRewardCollector>()
                .As<ILevelMapRewardCollector>()
                .ExternallyOwned();
            builder.RegisterType<LevelMapFreePiggyRewardCollector>()
                .As<ILevelMapRewardCollector>()
                .ExternallyOwned();
            builder.RegisterType<LevelMapLevelBoomRewardCollector>()
                .As<ILevelMapRewardCollector>()
                .ExternallyOwned();
            builder.RegisterType<LevelMapFinishMapRewardCollector>()
                .As<ILevelMapRewardCollector>()
                .ExternallyOwned();
            builder.RegisterType<LevelMapOpenMachinesRewardCollector>()
                .As<ILevelMapRewardCollector>()
                .ExternallyOwned();
            builder.RegisterType<LevelMapDoubleXpRewardCollector>()
                .As<ILevelMapRewardCollector>()
                .ExternallyOwned();
        }

        /// <summary>
        /// Each surprise gift type is created per resolve and externally owned; only the scene and
        /// customizer factories can be reached through interfaces.
        /// </summary>
        private static void RegisterSurpriseGiftComponents(ContainerBuilder builder)
        {
            builder.RegisterType<LevelMapSurpriseGiftController>()
                .ExternallyOwned();

            builder.RegisterType<LevelMapSurpriseGiftScenesFactory>()
                .As<ILevelMapSurpriseGiftScenesFactory>()
                .ExternallyOwned();

            builder.RegisterType<LevelMapGiftCustomizerFactory>()
                .As<ILevelMapGiftCustomizerFactory>()
                .ExternallyOwned();

            builder.RegisterType<LevelMapSurpriseGiftPresenter>()
                .ExternallyOwned();
        }

        private static void RegisterOpenMachinesComponents(ContainerBuilder builder)
        {
            // The controller's constructor needs the scenes factory registered next, the singleton
            // repository and ILevelMapAnalytics. Analytics is tied to the "Authenticated" scope,
            // so the controller can only be resolved inside such a scope.
            builder.RegisterType<LevelMapOpenMachinesPopupController>()
                .ExternallyOwned();
            // Exposed only as ILevelMapOpenMachinesScenesFactory, which the popup controller calls
            // on each start to create its view.
            builder.RegisterType<LevelMapOpenMachinesScenesFactory>()
                .As<ILevelMapOpenMachinesScenesFactory>()
                .ExternallyOwned();
        }

        /// <summary>
        /// Commands are resolved as their concrete types. LevelMapOpenMachinesPopupController asks
        /// its ICommandFactory for LevelMapGiftCollectionCommand and LevelMapShowErrorPopupCommand
        /// by these types.
        /// </summary>
        private static void RegisterCommands(ContainerBuilder builder)
        {
            builder.RegisterType<LevelMapCheckUserStateCommand>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapPopupPrepareDataCommand>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapPrepareResourcesCommand>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapAchieveMilestoneCommand>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapShowErrorPopupCommand>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapPrepareWidgetCommand>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapGiftCollectionCommand>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapCollectCurrencyAnimationsCommand>()
                   .ExternallyOwned();
        }

        /// <summary>
        /// Views are externally owned, so the container never disposes them;
        /// LevelMapOpenMachinesPopupController disposes its own popup view in OnDispose.
        /// </summary>
        private static void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<LevelMapPopup>()
                   .ExternallyOwned();

            builder.RegisterType<LevelMapAvatarView>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapFinishView>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapItemMilestoneView>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapItemLevelView>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapOnBoardingView>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapNewFeaturePopupView>()
                .ExternallyOwned();
            builder.RegisterType<LevelMapSlotoCityGateView>()
                   .ExternallyOwned();
            builder.RegisterType<LevelMapSlotoCityBackView>()
                   .ExternallyOwned();

            // Widget
            builder.RegisterType<LevelMapWidgetView>()
                   .ExternallyOwned();

            // Gift
            builder.RegisterType<LevelMapSurpriseGiftPopup>()
                .ExternallyOwned();

            // OpenMachines
            builder.RegisterType<LevelMapOpenMachinesPopup>()
                .ExternallyOwned();
        }
    }
}
