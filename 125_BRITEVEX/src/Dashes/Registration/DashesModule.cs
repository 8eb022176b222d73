/*
 * Registers the feature starter as an IFeatureModuleStartable, together with the bootstrapper type
 * it uses.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.Dashes.Registration
{
    public class DashesModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<DashesFeatureStarter>().As<IFeatureModuleStartable>();
            builder.RegisterType<DashesBootstrapper>();
        }
    }
}
