using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Recovery.API;
using BRITEVEX.Recovery.Controller;
using BRITEVEX.Recovery.Service;

namespace BRITEVEX.Recovery.Registration
{
    /// <summary>
    /// The recovery feature's module, which 125's ModulesRegistratorCommand names and no part holds: the recovery
    /// service's call and service for the signed-in session, and the starter of the root controller that answers the
    /// features' requests for the recoverable types.
    /// </summary>
    public class RecoveryModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<RecoveryApi>().As<IRecoveryApi>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<RecoveryService>().As<IRecoveryService>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<RecoveryModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();
            builder.RegisterType<RecoveryRootController>().ExternallyOwned();
        }
    }
}
