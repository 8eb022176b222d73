// The program's own module of the regular (timed) bonus (named by ModulesRegistratorCommand, held by no file): its
// service calls for the signed-in player and its bus commands.
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.RegularBonus.Command;
using BRITEVEX.RegularBonus.Service;
using EventBus.Extensions.Commands;

namespace BRITEVEX.RegularBonus.Registration
{
    public class RegularBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<RegularBonusApi>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<GetRegularBonusCommand>().AsSelf();
            builder.RegisterType<ClaimRegularBonusCommand>().AsSelf();
            builder.RegisterType<RegularBonusCommandBinder>().As<IEventBusCommandsBinder>().SingleInstance();
        }
    }
}
