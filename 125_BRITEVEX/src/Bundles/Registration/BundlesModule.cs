/*
 * Registers the bundles API, service and model builder with Autofac, each shared as one instance
 * per lifetime scope tagged "Authenticated", so the service's bundle cache lasts as long as that
 * scope.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Bundles.API;

namespace BRITEVEX.Bundles.Registration
{
    public class BundlesModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<BundlesApi>().As<IBundlesApi>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<Service.BundlesService>().As<IBundlesService>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<BundlesModelBuilder>().As<IBundlesModelBuilder>()
                .InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
