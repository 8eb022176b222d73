/*
 * Registers the feature starter as an IFeatureModuleStartable and the bootstrapper under its own
 * type, so both can be resolved from the container.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.LevelRushRally.Bootstrap
{
    public class LevelRushRallyModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<LevelRushRallyFeatureStarter>().As<IFeatureModuleStartable>();
            builder.RegisterType<LevelRushRallyBootstrapper>();
        }
    }
}
