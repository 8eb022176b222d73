/*
 * Wraps the API call in an execution block whose fallback value is null, then turns the DTO into a
 * model.
 */
using System.Threading.Tasks;
using BRITEVEX.Recovery.API;
using BRITEVEX.Recovery.Dto;
using BRITEVEX.Recovery.Model;
using Core.Utils;
using SF.Common.Utils;

namespace BRITEVEX.Recovery.Service
{
    /// <summary>
    /// The player's recoverable types from the recovery service; none when the call fails.
    /// </summary>
    public class RecoveryService : IRecoveryService
    {
        private readonly IRecoveryApi _recoveryApi;
        private readonly IExecutionStrategies _executionStrategies;

        public RecoveryService(IRecoveryApi recoveryApi, IExecutionStrategies executionStrategies)
        {
            _recoveryApi = recoveryApi;
            _executionStrategies = executionStrategies;
        }

        public async Task<RecoveryModel> GetRecoverableTypes()
        {
            // If the strategy catches a failure, it hands back the null fallback instead of a DTO.
            var dto = await Exec.AsyncBlock(() => _recoveryApi.GetRecoverableTypes())
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null as RecoveryDto))
                .Build();
            // A null DTO and a missing types array both give the shared Empty model with zero
            // types, and types ["a","b"] gives a model of two.
            return dto?.types == null ? RecoveryModel.Empty : new RecoveryModel(dto.types);
        }
    }
}
