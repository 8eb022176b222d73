/*
 * Registers the boosters validator, model builder, API and service with Autofac, each resolved
 * through its interface. Autofac's default lifetime applies, so each resolution creates a new
 * service with its own feature binding and subscriptions.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.MissionsBoosters.API;
using BRITEVEX.MissionsBoosters.Builder;
using BRITEVEX.MissionsBoosters.Service;
using BRITEVEX.MissionsBoosters.Validator;
using BRITEVEX.MissionsBoosters.API.Service;

namespace BRITEVEX.MissionsBoosters.Registration
{
    public class MissionsBoostersModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<MissionsBoostersDataValidator>().As<IMissionsBoostersDataValidator>();
            builder.RegisterType<MissionsBoostersModelBuilder>().As<IMissionsBoostersModelBuilder>();
            builder.RegisterType<MissionsBoostersApi>().As<IMissionsBoostersApi>();
            builder.RegisterType<MissionsBoostersService>().As<IMissionsBoostersService>();
        }
    }
}
