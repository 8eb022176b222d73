/*
 * Registers the store feature with Autofac: a single starter, a root controller the container does
 * not dispose, and a service and API shared per authenticated lifetime scope.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Store.API;
using BRITEVEX.Store.Service;

namespace BRITEVEX.Store.Registration
{
    public class StoreModule: IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<StoreStarter>()
                .As<IFeatureModuleStartable>().SingleInstance();
            builder.RegisterType<StoreRootController>().ExternallyOwned();
            builder.RegisterType<StoreService>().As<IStoreService>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<StoreApi>().As<IStoreApi>()
                .InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
