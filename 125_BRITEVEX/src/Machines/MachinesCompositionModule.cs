/*
 * Autofac module that registers the machines feature's services, commands and preloader strategies
 * with a container builder. BetManager and IGameApi are keyed by the Nre API type, so consumers
 * must resolve them with that key.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Games.API;
using BRITEVEX.Machines.Controllers.PreloaderStrategy;
using BRITEVEX.Machines.EventBus;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.UI;
using EventBus;
using EventBus.Extensions.Commands;
using StartGameValidator = BRITEVEX.Machines.Networking.API.StartGameValidator;

namespace BRITEVEX.Machines
{
    public class MachinesCompositionModule : IModuleBootstrapper
    {
        private readonly bool _isGameMode;

        public MachinesCompositionModule(bool isGameMode = false)
        {
            _isGameMode = isGameMode;
        }

        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<MachinesEventAggregatorAdapter>();

            builder.RegisterType<NreUpdatebleBetManager>().Keyed<BetManager>(global::BRITEVEX.Games.API.Api.ApiType.Nre);

            builder.RegisterType<GameApiNreProvider>().Keyed<IGameApi>(global::BRITEVEX.Games.API.Api.ApiType.Nre);

            builder.RegisterType<StartGameValidator.StartGameTotalBetsValidator>().As<StartGameValidator.IStartGameValidator>();
            
            // Registered both as itself and as IEventBusCommand, so it can be resolved directly or
            // collected together with the other commands.
            builder.RegisterType<ChangeTotalBetCommand>().AsSelf().As<IEventBusCommand>();
            builder.RegisterType<SetBottomPanelEnabledStateCommand>().AsSelf().As<IEventBusCommand>();
            // The binder is a single container-wide instance, while the other registrations here
            // use Autofac's default of a new instance per resolve.
            builder.RegisterType<MachinesEventBinder>().As<IEventBusCommandsBinder>().SingleInstance();

            builder.RegisterType<RequestNewEngineBonusPreloaderStrategy>();
            builder.RegisterType<NoRequestNewEngineBonusPreloaderStrategy>();
            builder.RegisterType<BonusPreloaderStrategy>();

            // ExternallyOwned stops the container from disposing these instances, so whoever
            // resolves one is responsible for disposing it.
            builder.RegisterType<MachinesViewContext>()
                .ExternallyOwned();

            builder.RegisterType<global::BRITEVEX.Analytics.ExtraExceptions.ReportBalanceDesyncExceptionCommand>();
        }
    }
}
