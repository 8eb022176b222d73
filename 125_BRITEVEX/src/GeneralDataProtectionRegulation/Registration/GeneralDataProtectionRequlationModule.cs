/*
 * Registers the consent controller, service and API with Autofac.
 */
namespace BRITEVEX.GeneralDataProtectionRegulation.Registration
{
    using Autofac;
    using BRITEVEX.AutofacExtensions;
    using BRITEVEX.GeneralDataProtectionRegulation.Api;
    using BRITEVEX.GeneralDataProtectionRegulation.Controller;
    using BRITEVEX.GeneralDataProtectionRegulation.Service;

    public class GeneralDataProtectionRequlationModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // ExternallyOwned means the container does not dispose the controller; whoever
            // resolves it owns its lifetime.
            builder.RegisterType<DataProtectionRegulationController>().ExternallyOwned();
            // The service and the API are each shared within a lifetime scope tagged
            // "Authenticated". Resolving them where no such scope exists fails in Autofac.
            builder.RegisterType<DataProtectionRegulationService>().As<IDataProtectionRegulation>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<DataProtectionRegulationApi>().As<IDataProtectionRegulationApi>().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
