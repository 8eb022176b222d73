/*
 * Entry registration: exposes the feature starter as IFeatureModuleStartable and registers the
 * bootstrapper as its own type.
 */
using Autofac;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.SagaJackpot.Registration
{
    public class SagaJackpotModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SagaJackpotFeatureStarter>().As<IFeatureModuleStartable>();
            builder.RegisterType<SagaJackpotBootstrapper>();
        }
    }
}
