using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Games.API.Command.LaunchGame;
using EventBus;
using EventBus.Extensions.Commands;

namespace BRITEVEX.Machines.EventBus
{
    /// <summary>
    /// "BRITEVEX.Machines:MachinesActivity"/"LaunchGame", which the features send through the launch proxy or the command
    /// proxy (a playlist's game, a profile's machine, a wheel's won machine, an unlocked machine, ...) and no file answered:
    /// the game's launch source becomes this launch, over the one it had, and "BRITEVEX.Shared:Games"/"SwitchGame" asks for
    /// the game (played in no contest), as the game launch controller does; the lobby's machines host loads it. The senders
    /// await the answer ("LaunchGameDone").
    /// </summary>
    public class LaunchGameCommand : EventBusCommand<LaunchGameParams>
    {
        private readonly IEventBusService _busService;

        public LaunchGameCommand(ResponseWithTopic responseWithTopic, IEventBusService busService) : base(responseWithTopic, busService)
        {
            _busService = busService;
            RaiseEventOnComplete = true;
        }

        protected override Task ProcessCommand(LaunchGameParams launch)
        {
            var model = launch.GameIconViewModel.GameModel;
            MachineLaunch.Switch(_busService, model, launch.LaunchSource, model.LaunchSource?.OriginId);
            return Task.CompletedTask;
        }
    }

    /// <summary>Binds the machines activity's launch to its command.</summary>
    public class MachinesLaunchBinder : BaseCommandBinder
    {
        public MachinesLaunchBinder(IEventBusSubscriber subscriber) : base(subscriber)
        {
        }

        public override IEnumerable<CommandBinding> Bindings { get; } =
            new[] { new CommandBinding("BRITEVEX.Machines:MachinesActivity", "LaunchGame", typeof(LaunchGameCommand), "LaunchGameDone") };
    }
}
