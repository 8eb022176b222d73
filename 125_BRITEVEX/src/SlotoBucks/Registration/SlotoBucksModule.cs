/*
 * Registers the SlotoBucks starter under IFeatureModuleStartable so it is found through that
 * interface, and registers the restartable bootstrapper as its own type.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.SlotoBucks.Registration
{
    public class SlotoBucksModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SlotoBucksModuleStarter>().As<IFeatureModuleStartable>();
            builder.RegisterType<SlotoBucksBootstrapper>();
        }
    }
}
