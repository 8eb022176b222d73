using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using EventBus;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.EventBus
{
    /// <summary>"BRITEVEX.Machines"/"LaunchMachine" as 125/Saga's island sends it: the machine's id and launch source as ints.</summary>
    public class LaunchMachineParams : IFastDeserializable
    {
        public int MachineId;
        public int MachineLaunchSource;
        public string OriginId;

        public void Deserialize(IDictionary<string, object> data)
        {
            MachineId = Convert.ToInt32(data["MachineId"]);
            MachineLaunchSource = Convert.ToInt32(data["MachineLaunchSource"]);
            OriginId = (string)data["OriginId"];
        }
    }

    /// <summary>
    /// "BRITEVEX.Machines"/"LaunchMachine", which the saga's island step requests and no file answered: the machine of the
    /// id, from the games repository, gets this launch as its launch source, and "BRITEVEX.Shared:Games"/"SwitchGame" asks
    /// for it (played in no contest), as the machines activity's launch does; the lobby's machines host loads it.
    /// </summary>
    public class LaunchMachineCommand : IEventBusRequestCommand<LaunchMachineParams, UnitSerializable>
    {
        private readonly IGamesProvider _gamesProvider;
        private readonly IEventBusService _busService;

        public LaunchMachineCommand(IGamesProvider gamesProvider, IEventBusService busService)
        {
            _gamesProvider = gamesProvider;
            _busService = busService;
        }

        public Task<UnitSerializable> Execute(LaunchMachineParams launch, CancellationTokenSource cancellationTokenSource)
        {
            var model = _gamesProvider.GamesRepository.GetById(launch.MachineId);
            MachineLaunch.Switch(_busService, model, (GameLaunchSource)launch.MachineLaunchSource, launch.OriginId);
            return Task.FromResult(UnitSerializable.Nothing);
        }
    }
}
