/*
 * Registers the momentum types with Autofac. Service, api, validator, builder and settings get one
 * shared instance per lifetime scope tagged with the given name, and the service is exposed only
 * as IDashesMomentumService. Controller, presenter and view get a new instance on each resolve and
 * are marked externally owned, so the container does not dispose them.
 */
using Autofac;
using BRITEVEX.Dashes.Momentum.Api;
using BRITEVEX.Dashes.Momentum.Controller;
using BRITEVEX.Dashes.Momentum.Service;
using BRITEVEX.Dashes.Momentum.View.Arena;

namespace BRITEVEX.Dashes.Momentum.Registration
{
    public class DashesMomentumBootstrapper
    {
        public static void Register(string scope, ContainerBuilder builder)
        {
            builder.RegisterType<DashesMomentumService>()
                .As<IDashesMomentumService>().InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<DashesMomentumApi>().InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<DashesMomentumServerDataValidator>().InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<DashesMomentumModelsBuilder>().InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<DashesMomentumSettings>().InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<DashesMomentumArenaViewController>().ExternallyOwned();
            builder.RegisterType<DashesMomentumArenaViewPresenter>().ExternallyOwned();
            builder.RegisterType<DashesMomentumArenaView>().ExternallyOwned();
        }
    }
}
