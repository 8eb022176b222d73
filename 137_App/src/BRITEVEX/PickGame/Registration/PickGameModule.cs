// The pick game client's module (named by ModulesRegistratorCommand): the pick game service's API, the progress, board
// and pushed messages services and the models builder, one each per signed-in session.
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.PickGame.API;
using BRITEVEX.PickGame.API.Service;
using BRITEVEX.PickGame.Model;
using BRITEVEX.PickGame.Service;

namespace BRITEVEX.PickGame.Registration
{
    public class PickGameModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<PickGameApi>().As<IPickGameApi>().As<IPickGameProgressApi>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<PickGameModelsBuilder>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<PickGameProgressService>().As<IPickGameProgressService>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<PickGameService>().As<IPickGameService>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<PickGameMessagingService>().As<IPickGameMessagingService>()
                .InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
