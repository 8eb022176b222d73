/*
 * Autofac module that binds each clan challenge API, service, builder and provider implementation
 * to its interface. The registrations use Autofac's default per-dependency lifetime, so each
 * resolution creates a new instance and no state is shared between consumers.
 */
using Autofac;
using BRITEVEX.ClansChallenges.API.Api;
using BRITEVEX.ClansChallenges.API.Model;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.ClansChallenges.API.Public.Service;
using BRITEVEX.ClansChallenges.API.Service;

namespace BRITEVEX.ClansChallenges.API.Registration
{
    public class ClansChallengesApiModule : AutofacExtensions.IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ClanChallengesApi>().As<IClanChallengesApi>();
            builder.RegisterType<ClanChallengesRewardApi>().As<IClanChallengesRewardApi>();
            builder.RegisterType<ClanChallengesService>().As<IClanChallengesService>();
            builder.RegisterType<ClanChallengesRewardService>().As<IClanChallengesRewardService>();
            builder.RegisterType<ClanChallengesBuilder>().As<IClanChallengesBuilder>();
            builder.RegisterType<ClanChallengesRewardProvider>().As<IClanChallengesRewardProvider>();
            builder.RegisterType<ClanChallengeRewardImageProvider>().As<IClanChallengeRewardImageProvider>();
            builder.RegisterType<ClanChallengeRewardedBundlesProvider>().As<IClanChallengeRewardedBundlesProvider>();
        }
    }
}
