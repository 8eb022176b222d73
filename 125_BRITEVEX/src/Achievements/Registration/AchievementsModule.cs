/*
 * Registers the achievements API, service, builder and validator with Autofac.
 */
using Autofac;
using BRITEVEX.Achievements.API;
using BRITEVEX.Achievements.API.Service;
using BRITEVEX.Achievements.Builder;
using BRITEVEX.Achievements.Service;
using BRITEVEX.Achievements.Validator;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Achievements.Registration
{    
    public class AchievementsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // The API and service get one instance per lifetime scope, so one cache and one set of
            // message subscriptions serve that scope. The builder and validator below are created
            // fresh on each resolve.
            builder.RegisterType<AchievementsApi>()
                .As<IAchievementsApi>()
                .InstancePerLifetimeScope();
            builder.RegisterType<AchievementsService>()
                .As<IAchievementsService>()
                .InstancePerLifetimeScope();
            builder.RegisterType<AchievementsBuilder>()
                .As<IAchievementsBuilder>()
                .InstancePerDependency();
            builder.RegisterType<AchievementsValidator>()
                .As<IAchievementsValidator>()
                .InstancePerDependency();
        }
    }
}
