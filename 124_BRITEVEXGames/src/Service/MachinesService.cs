namespace BRITEVEX.Games.Service
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using API.Api;
    using API.Games;
    using API.Model;
    using API.Service;
    using Api;
    using Core.Utils;
    using SF.Common.Utils;

    /// <summary>
    /// Fetches machine lists through the API and turns the DTOs into models with the builder.
    /// </summary>
    public class MachinesService : IMachinesService
    {
        private readonly IMachinesApi _machinesApi;
        private readonly IMachinesModelBuilder _builder;
        private readonly IExecutionStrategies _executionStrategies;

        public MachinesService(IMachinesApi machinesApi, IMachinesModelBuilder builder, IExecutionStrategies executionStrategies)
        {
            _machinesApi = machinesApi;
            _builder = builder;
            _executionStrategies = executionStrategies;
        }

        public async Task UpdateMachines(string machineType, IGamesRepository gamesRepository, UpdateMachinesParams parameters = null)
        {
            // Without parameters the request retries, and a zero timeout keeps the address's own
            // timeout.
            var param = parameters ?? new UpdateMachinesParams(true, 0);
            var machines = await GetMachines(machineType, param);
            // The repository is replaced only after the fetch and build finish, so a fetch that
            // throws, or that the strategy recovered from, leaves it unchanged.
            if (machines != null)
                gamesRepository.UpdateMachinesByType(machines, machineType);
        }

        public async Task<MachineModel[]> GetMachines(string type, UpdateMachinesParams parameters)
        {
            // The recoverable-exception strategy may return instead of throwing, so machines can
            // be null; it is given back as null, so a failed fetch is not taken for an empty list.
            var machines = await Exec.AsyncBlock(() => _machinesApi.GetMachines(type, parameters))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                .Build();
            return machines == null ? null : _builder.Build(machines);
        }

        public async Task<Dictionary<string, MachineModel[]>> GetMachinesByTypes(string[] types, UpdateMachinesParams parameters)
        {
            var machinesModels = new Dictionary<string, MachineModel[]>();
            
            // Here too the result can be null, and the null-conditional reads below then pass null
            // to Build, which gives empty arrays.
            var machines = await Exec.AsyncBlock(() => _machinesApi.GetMachinesByTypes(types, parameters))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                .Build();

            // Only lobby and classic types get an entry; other types are left out. A type listed
            // twice makes Add throw.
            foreach (var type in types)
            {
                switch (type)
                {
                    case MachineType.Lobby:
                        machinesModels.Add(type, _builder.Build(machines?.lobby));
                        break;
                    case MachineType.Classic:
                        machinesModels.Add(type, _builder.Build(machines?.classic));
                        break;
                }
            }

            return machinesModels;
        }
    }
}
