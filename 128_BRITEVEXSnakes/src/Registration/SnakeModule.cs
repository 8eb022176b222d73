/*
 * Registers the Snakes starter as a feature module startable, and registers the restartable
 * bootstrapper under its own concrete type.
 */
using BRITEVEX.AutofacExtensions;
using Autofac;

namespace BRITEVEX.Snakes.Registration
{
    public class SnakeModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SnakeModuleStarter>().As<Orchestrator.Registration.IFeatureModuleStartable>();
            builder.RegisterType<SnakesModuleBootstrapper>();
        }
    }
}
