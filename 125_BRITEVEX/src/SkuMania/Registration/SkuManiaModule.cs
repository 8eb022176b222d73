/*
 * Registers the module starter as the feature's startable entry point and the bootstrapper under
 * its own type.
 */
namespace BRITEVEX.SkuMania.Registration
{
    using Autofac;
    using IModuleBootstrapper = AutofacExtensions.IModuleBootstrapper;

    public class SkuManiaModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SkuManiaModuleStarter>()
                .As<Orchestrator.Registration.IFeatureModuleStartable>();

            builder.RegisterType<SkuManiaBootstrapper>();
        }
    }
}
