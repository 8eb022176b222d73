/*
 * Registers the personal jackpots feature with Autofac. The starter is a single instance exposed
 * as the feature-startable service, and the service and API are each shared within a lifetime
 * scope tagged "Authenticated".
 */
using Autofac;
using SF.Common.Configs;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PersonalJackpots.API;
using BRITEVEX.PersonalJackpots.Controller;
using BRITEVEX.PersonalJackpots.Service;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.PersonalJackpots.Registration
{
    public class PersonalJackpotsModule: IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder
                .RegisterType<PersonalJackpotsModuleStarter>()
                .As<IFeatureModuleStartable>()
                .SingleInstance();

            // ExternallyOwned leaves disposal of the controller to its creator instead of the
            // container.
            builder.RegisterType<PersonalJackpotsController>().ExternallyOwned();

            builder
                .RegisterType<PersonalJackpotsService>()
                .As<IPersonalJackpotsService>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            builder
                .RegisterType<PersonalJackpotsApi>()
                .As<IPersonalJackpotsApi>()
                .InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
