/*
 * Lets the starter be resolved as an IFeatureModuleStartable and the bootstrapper be resolved by
 * its own type.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.SilverLion.Registration
{
    public class SilverLionModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SilverLionFeatureStarter>().As<IFeatureModuleStartable>();
            builder.RegisterType<SilverLionBootstrapper>();
        }
    }
}
