/*
 * Wires the rewarded-videos feature into the Autofac container and the module orchestrator.
 * RewardedVideosModuleStarter declares the feature and builds its root controller on a given view
 * context. RewardedVideosModule registers the controllers, API, service, model storage, model
 * builders, event-bus commands, views and analytics, each with its lifetime.
 */
using System.Collections.Generic;
using Autofac;
using EventBus.Extensions.Commands;
using Monosyne.Ext;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Orchestrator.Registration.Component.Controller;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.RewardedVideos.Analytics;
using BRITEVEX.RewardedVideos.API;
using BRITEVEX.RewardedVideos.Api;
using BRITEVEX.RewardedVideos.Command;
using BRITEVEX.RewardedVideos.Controller;
using BRITEVEX.RewardedVideos.Model.Builder;
using BRITEVEX.RewardedVideos.Service;
using BRITEVEX.RewardedVideos.View;
using BRITEVEX.Segmentation.API;
using BRITEVEX;

namespace BRITEVEX.RewardedVideos.Registration
{
    public class RewardedVideosModuleStarter : FeatureModuleStarterBase
    {
        public RewardedVideosModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment) { }

        public override IEnumerable<GameFeature> Features => new[] { GameFeature.RewardedVideos };

        protected override string FeatureName => "RewardedVideos";

        /// <summary>
        /// The root controller is created through the controller factory with a null argument, then
        /// bound to the supplied view context before it is built.
        /// </summary>
        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext) => controllerFactory.CreateEx<RewardedVideosRootController>(null).WithContext(viewContext).Build();
    }

    public class RewardedVideosModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // One starter instance for the whole container, exposed only as
            // IFeatureModuleStartable.
            builder.RegisterType<RewardedVideosModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();

            // Controllers and popup views are ExternallyOwned, so Autofac never disposes them and
            // whoever creates them must release them.
            builder.RegisterType<RewardedVideosRootController>().ExternallyOwned();
            builder.RegisterType<RewardedVideosCollectRewardController>().ExternallyOwned();
            builder.RegisterType<RewardedVideosCooldownController>().ExternallyOwned();
            builder.RegisterType<RewardedVideosRewardDelayController>().ExternallyOwned();
            builder.RegisterType<RewardedVideosPersonalizedAdsController>().ExternallyOwned();

            builder.RegisterType<RewardedVideosApi>().As<IRewardedVideosApi>().InstancePerLifetimeScope();
            builder.RegisterType<RewardedVideosService>().As<IRewardedVideosService>().InstancePerLifetimeScope();

            // One instance per lifetime scope serves both interfaces, so cooldown queries through
            // IAdCooldownProvider see the same models that IAdModelsStorage loads. Because the
            // class is IDisposable, ending the scope disposes it, which unsubscribes it from
            // availability changes.
            builder.RegisterType<AdModelsStorage>().As<IAdModelsStorage>().As<IAdCooldownProvider>()
                   .InstancePerLifetimeScope();
            // The model builders have no lifetime set, so Autofac's default applies and every
            // resolution gets a new instance.
            builder.RegisterType<AdRewardInfoModelBuilder>().As<IAdRewardInfoModelBuilder>();
            builder.RegisterType<AdPlacementInfoModelBuilder>().As<IAdPlacementInfoModelBuilder>();
            builder.RegisterType<AdRewardSkuDataModelBuilder>().As<IAdRewardSkuDataModelBuilder>();
            builder.RegisterType<AdPlacementGroupModelBuilder>().As<IAdPlacementGroupModelBuilder>();
            // Fully qualified because its namespace is not imported at the top of the file.
            builder.RegisterType<Model.Builder.AdRewardData.AdRewardCoinsDataModelBuilder>().As<IAdRewardDataModelBuilder>();

            // Each command is registered as IEventBusCommand, so all of them can be resolved
            // together as a collection, and also as its own type for direct resolution.
            builder.RegisterType<RewardedVideosGetAdModelCommand>().As<IEventBusCommand>().AsSelf();
            builder.RegisterType<RewardedVideosShowVideoCommand>().As<IEventBusCommand>().AsSelf();
            builder.RegisterType<RewardedVideosGetPersonalAdsAvailabilityCommand>().As<IEventBusCommand>().AsSelf();
            builder.RegisterType<RewardedVideosTestAdNetworksCommand>().As<IEventBusCommand>().AsSelf();
            builder.RegisterType<RewardedVideosCommandBinder>().As<IEventBusCommandsBinder>()
                   .SingleInstance();
            builder.RegisterType<RewardedVideosBonusPopupView>().ExternallyOwned();
            builder.RegisterType<PersonalizedAdsPopupView>().ExternallyOwned();

            builder.RegisterType<RewardedVideosAnalytics>().As<IRewardedVideosAnalytics>().InstancePerLifetimeScope();
        }
    }
}
