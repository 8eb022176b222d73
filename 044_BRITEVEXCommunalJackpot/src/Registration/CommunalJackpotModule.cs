/*
 * Registers the communal jackpot API, service, models builder and validator with Autofac. The API
 * and the service are shared once per lifetime scope tagged "Authenticated", so each such scope
 * gets one service and one set of message subscriptions. The builder and validator use Autofac's
 * default of a new instance per dependency.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.CommunalJackpot.API;
using BRITEVEX.CommunalJackpot.API.Service;
using BRITEVEX.CommunalJackpot.Builder;
using BRITEVEX.CommunalJackpot.Service;
using BRITEVEX.CommunalJackpot.Validator;

namespace BRITEVEX.CommunalJackpot.Registration
{
    public class CommunalJackpotModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CommunalJackpotApi>().As<ICommunalJackpotApi>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<CommunalJackpotService>().As<ICommunalJackpotService>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<CommunalJackpotModelsBuilder>().As<ICommunalJackpotModelsBuilder>();
            builder.RegisterType<CommunalJackpotDataValidator>().As<ICommunalJackpotDataValidator>();
        }
    }
}
