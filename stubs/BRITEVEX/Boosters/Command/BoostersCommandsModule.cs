// Stand-in for the boosters feature's command registration (the feature is not in the tree).
using Autofac;
using BRITEVEX.AutofacExtensions;
using EventBus.Extensions.Commands;

namespace BRITEVEX.Boosters.Command
{
    public class BoostersCommandsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<GetActiveBoostersCommand>().AsSelf();
            builder.RegisterType<BoostersCommandBinder>().As<IEventBusCommandsBinder>().SingleInstance();
        }
    }
}
