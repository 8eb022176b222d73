/*
 * Registers the missions parts with Autofac. The API and both services get one instance per
 * lifetime scope, shared by everything resolved within that scope.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Missions.API;
using BRITEVEX.Missions.API.Service;
using BRITEVEX.Missions.Service;
using Builder = BRITEVEX.Missions.Builder;
using Validator = BRITEVEX.Missions.Validator;

namespace BRITEVEX.Missions.Registration
{
    public class MissionsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<MissionsApi>().As<IMissionsApi>().InstancePerLifetimeScope();
            builder.RegisterType<MissionsService>().As<IMissionsService>().InstancePerLifetimeScope();
            builder.RegisterType<MissionsProgressService>().As<IMissionsProgressService>().InstancePerLifetimeScope();

            // No lifetime is given, so Autofac's default applies and every resolve creates a new
            // builder and a new validator.
            builder.RegisterType<Builder.MissionsModelsBuilder>().As<Builder.IMissionsModelsBuilder>();
            builder.RegisterType<Validator.MissionsDataValidator>().As<Validator.IMissionsDataValidator>();
        }
    }
}
