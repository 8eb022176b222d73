/*
 * Registers this module's service, API, builder, controllers, commands and popup with Autofac.
 */
using BRITEVEX.UnlockFeature.Api;
using Autofac;
using EventBus.Extensions.Commands;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.Segments;
using BRITEVEX.UnlockFeature.Command;
using BRITEVEX.UnlockFeature.Controllers;
using BRITEVEX.UnlockFeature.View;

namespace BRITEVEX.UnlockFeature
{
    public class UnlockFeaturesModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // One service instance per lifetime scope tagged "Authenticated", exposed under both
            // interfaces. The data loaded by InitUnlockFeaturesData is therefore seen by every
            // consumer in that scope, and resolving outside such a scope fails.
            builder.RegisterType<UnlockFeaturesService>()
                .As<IUnlockFeaturesService>()
                .As<IUnlockFeatureChecker>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<UnlockFeaturesApi>()
                .As<IUnlockFeaturesApi>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            // The default registration gives a new builder on each resolve.
            builder.RegisterType<UnlockFeaturesModelRepositoryBuilder>()
                .As<IUnlockFeaturesModelRepositoryBuilder>();
            // ExternallyOwned means the container does not dispose these controllers or the popup;
            // their owners must.
            builder.RegisterType<UnlockFeaturePopupController>()
                .ExternallyOwned();
            builder.RegisterType<UnlockFeatureSubscriptionController>()
                .ExternallyOwned();

            // A single binder instance binds the command names once.
            builder.RegisterType<UnlockFeatureCommandBinder>()
                .As<IEventBusCommandsBinder>()
                .SingleInstance();
            builder.RegisterType<InitUnlockFeaturesDataCommand>()
                .As<IEventBusCommand>().AsSelf();
            builder.RegisterType<CreateUnlockFeatureSubscriptionCommand>()
                .As<IEventBusCommand>().AsSelf();
            builder
                .RegisterType<UnlockFeaturesPopup>()
                .ExternallyOwned();
        }
    }
}
