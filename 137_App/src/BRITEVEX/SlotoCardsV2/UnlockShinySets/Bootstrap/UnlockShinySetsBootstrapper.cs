/*
 * Registers the unlocked-shiny-sets command binder as a single instance, exposed both as the
 * binder interface and as itself. The two commands get a new instance per resolve, each exposed as
 * IEventBusCommand and as its own type.
 */
using Autofac;
using BRITEVEX.SlotoCardsV2.UnlockShinySets.Command;
using EventBus.Extensions.Commands;

namespace BRITEVEX.SlotoCardsV2.UnlockShinySets.Bootstrap
{
    /// <summary>
    /// The unlocked shiny sets' commands, named by ModulesRegistratorCommand: "CheckUnlockedShinySets" and
    /// "ShowUnlockedShinySets" on "BRITEVEX.SlotoCardsV2.UnlockShinySets".
    /// </summary>
    public class UnlockShinySetsBootstrapper : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<UnlockShinySetsCommandsBinder>().As<IEventBusCommandsBinder>().AsSelf().SingleInstance();
            builder.RegisterType<CheckUnlockedShinySetsEventBusCommand>().As<IEventBusCommand>().AsSelf();
            builder.RegisterType<ShowUnlockedShinySetsEventBusCommand>().As<IEventBusCommand>().AsSelf();
        }
    }
}
