/*
 * Registers the module starter as one shared feature-module startable, and both controllers as
 * types that get a new instance per resolve. All three are externally owned, so the container does
 * not dispose them.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PowerUp.Controller;

namespace BRITEVEX.PowerUp.Registration
{
    public class PowerUpModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<PowerUpModuleStarter>()
                .As<IFeatureModuleStartable>()
                .ExternallyOwned()
                .SingleInstance();

            builder.RegisterType<PowerUpRootController>()
                .ExternallyOwned();
            builder.RegisterType<PowerUpController>()
                .ExternallyOwned();
        }
    }
}
