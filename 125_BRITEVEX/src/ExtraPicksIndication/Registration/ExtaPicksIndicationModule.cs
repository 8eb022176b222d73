/*
 * Registers the extra-picks API, service and model builder with Autofac, each as one shared
 * instance per lifetime scope tagged "Authenticated".
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.ExtraPicksIndication.Api;
using BRITEVEX.ExtraPicksIndication.Model;
using BRITEVEX.ExtraPicksIndication.Service;
using BRITEVEX.Shared.ExtraPicksIndication.Service;

namespace BRITEVEX.ExtraPicksIndication.Registration
{
    public class ExtaPicksIndicationModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // Autofac fails to resolve any of these outside a scope tagged "Authenticated"; inside
            // one, every consumer shares the same instance.
            builder.RegisterType<ExtraPicksIndicationApi>()
                .As<IExtraPicksIndicationApi>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<ExtraPicksIndicationService>()
                .As<IExtraPicksIndicationService>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            // Registered as its own type, since the service takes the concrete builder.
            builder.RegisterType<PaymentExtraPickModelBuilder>()
                .InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
