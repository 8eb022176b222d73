/*
 * Fetches trophy state and machine info from the trophies API and turns them into models. Each
 * call runs inside execution strategies for API response exceptions and recoverable exceptions.
 * State is converted by the injected builder, and machine info by its DTO constructor.
 */
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.Trophies.Common.Builder;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.Services.Api;

namespace BRITEVEX.Trophies.Common.Service
{
    public class TrophiesService : ITrophiesService
    {
        private readonly ITrophiesApi _api;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly ITrophiesStateModelBuilder _stateModelBuilder;

        public TrophiesService(
            ITrophiesApi api,
            IExecutionStrategies executionStrategies,
            ITrophiesStateModelBuilder stateModelBuilder)
        {
            _api = api;
            _executionStrategies = executionStrategies;
            _stateModelBuilder = stateModelBuilder;
        }

        public async Task<TrophiesStateModel> GetTrophiesState(int machineId)
        {
            // The ApiResponseException strategy is applied first and the recoverable one second,
            // the reverse of the order in the eligible-machines bus command.
            var dto = (
                await Exec.AsyncBlock(
                        () => _api.GetTrophiesState(machineId))
                    .With(func =>
                        _executionStrategies.ReturnOnException<ApiCommunication.Exceptions.ApiResponseException,
                            Services.Dto.TrophiesStateDto>(func))
                    .With(func =>
                        _executionStrategies.ReturnOnRecoverableException(func))
                    .Build()
            );

            // Unlike GetMachineInfo, this method hands the DTO to the builder with no null check.
            return _stateModelBuilder.Build(dto);
        }

        public async Task<TrophiesMachineInfoModel> GetMachineInfo(int machineId)
        {
            var dto = (
                await Exec.AsyncBlock(
                        () => _api.GetMachineInfo(machineId))
                    .With(func =>
                        _executionStrategies.ReturnOnException<ApiCommunication.Exceptions.ApiResponseException,
                            Services.Dto.TrophiesMachineInfoDto>(func))
                    .With(func =>
                        _executionStrategies.ReturnOnRecoverableException(func))
                    .Build()
            );

            // A null DTO maps to the shared Empty model, which LoadTrophiesMachineInfoCommand
            // treats as nothing to store.
            return dto == null ? TrophiesMachineInfoModel.Empty : new TrophiesMachineInfoModel(dto);
        }
    }
}
