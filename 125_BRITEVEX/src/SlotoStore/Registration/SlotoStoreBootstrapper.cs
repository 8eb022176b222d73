/*
 * Registers the store feature with the Autofac container: the starter is exposed only as
 * IFeatureModuleStartable, while the feature bootstrapper is registered under its own concrete
 * type.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.SlotoStore.Registration
{
    public class SlotoStoreBootstrapper : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder
                .RegisterType<SlotoStoreFeatureStarter>()
                .As<IFeatureModuleStartable>();
            
            builder.RegisterType<SlotoStoreFeatureBootstrapper>();
        }
    }
}
