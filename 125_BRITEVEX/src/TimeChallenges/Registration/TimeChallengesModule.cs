/*
 * Registers the time challenges components with Autofac. The service is shared within a lifetime
 * scope, which matters because it subscribes to messages in its constructor. The api, validator
 * and model builder use Autofac's default of a new instance per resolve.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.TimeChallenges.API;
using BRITEVEX.TimeChallenges.API.Service;
using BRITEVEX.TimeChallenges.Builder;
using BRITEVEX.TimeChallenges.Service;
using BRITEVEX.TimeChallenges.Validator;

namespace BRITEVEX.TimeChallenges.Registration
{
    public class TimeChallengesModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<TimeChallengesService>()
                .As<ITimeChallengesService>()
                .InstancePerLifetimeScope();

            builder.RegisterType<TimeChallengesApi>()
                .As<ITimeChallengesApi>();

            builder.RegisterType<TimeChallengeDataValidator>()
                .As<ITimeChallengeDataValidator>();

            builder.RegisterType<TimeChallengeProgressModelBuilder>()
                .As<ITimeChallengeProgressModelBuilder>();
        }
    }
}
