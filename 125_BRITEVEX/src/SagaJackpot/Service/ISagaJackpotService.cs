/*
 * Service that gives saga jackpot spin info for a machine as a model, not the API's DTO, and
 * raises an event when the jackpot config is updated.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.SagaJackpot.Model;

namespace BRITEVEX.SagaJackpot.Service
{
    public interface ISagaJackpotService
    {
        event Action SagaJackpotConfigUpdated;

        Task<SagaJackpotsFullSpinInfoModel> GetSagaJackpotSpinInfo(
            int machineId);
    }
}
