/*
 * Registers the SkuMania controller, API and service in the container for one feature scope.
 */
namespace BRITEVEX.SkuMania.Registration
{
    using Autofac;
    using BRITEVEX.Orchestrator.Registration;
    using BRITEVEX.SkuMania.Api;
    using BRITEVEX.SkuMania.Controllers;
    using BRITEVEX.SkuMania.Service;

    public class SkuManiaBootstrapper : IRestartableModuleBootstrapper
    {
        public void Register(string scope, ContainerBuilder builder)
        {
            // ExternallyOwned keeps Autofac from disposing the controller, leaving its disposal to
            // whoever resolves it.
            builder.RegisterType<SkuManiaRootController>().ExternallyOwned();

            // The API and the service each get one shared instance per lifetime scope tagged with
            // the given scope name.
            builder.RegisterType<SkuManiaApi>()
                .As<ISkuManiaApi>()
                .InstancePerMatchingLifetimeScope(scope);

            builder.RegisterType<SkuManiaService>()
                .As<ISkuManiaService>()
                .InstancePerMatchingLifetimeScope(scope);
        }
    }
}
