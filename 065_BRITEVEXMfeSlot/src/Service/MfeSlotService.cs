/*
 * Turns MFE slot API calls into models for the flow. Each call runs through Exec.AsyncBlock with
 * the ReturnOnException strategy, and a null result is returned as null instead of being built
 * into a model. UpdateMfeMachines fetches one machine and, only when one came back, stores it in
 * the games repository under the type "mfe" before returning it.
 */
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Games.Api;
using BRITEVEX.MfeSlot.Api;
using BRITEVEX.MfeSlot.API;
using BRITEVEX.MfeSlot.API.Models;
using BRITEVEX.MfeSlot.Dto;

namespace BRITEVEX.MfeSlot.Service
{
    public class MfeSlotService : IMfeSlotService
    {
        private readonly IMfeSlotApi _mfeSlotApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IMachinesModelBuilder _builder;

        public MfeSlotService(IMfeSlotApi mfeSlotApi, IExecutionStrategies executionStrategies, IMachinesModelBuilder builder)
        {
            _mfeSlotApi = mfeSlotApi;
            _executionStrategies = executionStrategies;
            _builder = builder;
        }

        public async Task<MfeStatusModel> SendMfeStatus(MfeSlotSocketDto data, MfeSlotStatus status)
        {
            var result = await
                Exec.AsyncBlock(() => _mfeSlotApi.SendMfeStatus(data, status))
                    .With(
                        func =>
                            _executionStrategies.ReturnOnException<MfeStatusDtoModel>(func))
                    .Build();

            // Wraps the status DTO; the flow treats a null here as a refused slot.
            return result == null ? null : new MfeStatusModel(result);
        }

        public async Task<MachineModel> UpdateMfeMachines(int machineId, IGamesRepository gamesRepository)
        {
            var mfeMachine = await GetMfeMachine(machineId);
            if (mfeMachine == null)
            {
                return null;
            }

            gamesRepository.UpdateMachinesByType(new[] { mfeMachine }, "mfe");
            return mfeMachine;
        }

        public async Task<MachineModel> GetMfeMachine(int machineId)
        {
            var result = await
                Exec.AsyncBlock(() => _mfeSlotApi.GetMfeSlotResource(machineId))
                    .With(
                        func =>
                            _executionStrategies.ReturnOnException<MachineDto>(func))
                    .Build();
            if (result == null)
            {
                return null;
            }

            // The builder takes an array, so the single DTO is wrapped and the first built model
            // is returned.
            return _builder.Build(new[] { result })[0];
        }
    }
}
