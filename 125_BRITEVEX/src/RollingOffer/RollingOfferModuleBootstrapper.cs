/*
 * Registers the rolling-offer module with Autofac: a single starter exposed as
 * IFeatureModuleStartable, a root controller the container does not dispose, a view configurator
 * created on each resolve, and the offer service.
 */
using Autofac;
using SF.Common.Extensions;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.RollingOffer.API;

namespace BRITEVEX.RollingOffer
{
    public class RollingOfferModuleBootstrapper : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<RollingOfferModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();
            builder.RegisterType<RollingOfferRootController>().ExternallyOwned();
            builder.RegisterType<RollingOfferViewConfigurator>().As<IRollingOfferViewConfigurator>();
            // The later lifetime call takes effect, so one service is shared per lifetime scope
            // tagged "Authenticated" and the controller and configurators there see the same
            // FeaturesConfig.
            builder.RegisterType<RollingOfferService>().As<IRollingOfferService>()
                .SingleInstance()
                .InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
