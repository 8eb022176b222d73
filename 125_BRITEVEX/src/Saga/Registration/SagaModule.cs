/*
 * Registers the Saga starter as IFeatureModuleStartable, and SagaBootstrapper as its own type so
 * that it can be resolved.
 */
namespace BRITEVEX.Saga.Registration
{
    using Autofac;
    using AutofacExtensions;
    using Orchestrator.Registration;

    public class SagaModule: IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SagaFeatureStarter>().As<IFeatureModuleStartable>();

            builder.RegisterType<SagaBootstrapper>();
        }
    }
}
