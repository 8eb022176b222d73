/*
 * Registers the SicBo wrapper feature's starter and root controller type with the Autofac
 * container builder.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.SicBoWrapper.Controller;

namespace BRITEVEX.SicBoWrapper.Registration
{
    public class SicBoWrapperModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SicBoWrapperModuleStarter>().As<IFeatureModuleStartable>()
                .SingleInstance();

            // ExternallyOwned keeps Autofac from disposing controller instances, so whoever builds
            // one is responsible for disposing it.
            builder.RegisterType<SicBoWrapperController>().ExternallyOwned();
        }
    }
}
