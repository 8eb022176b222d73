using Autofac;
using SM.AutofacExtensions;
using SM.Orchestrator.Registration;

namespace BRITEVEX.SlotoStore.Registration
{
    public class SlotoStoreBootstrapper : IModuleBootstrapper
    {
        /// <summary>
        /// Registers only the feature starter and its bootstrapper; services register themselves
        /// through their Inject attributes.
        /// </summary>
        public void Register(ContainerBuilder builder)
        {
            builder
                .RegisterType<SlotoStoreFeatureStarter>()
                .As<IFeatureModuleStartable>();
            
            builder.RegisterType<SlotoStoreFeatureBootstrapper>();
        }
    }
}
