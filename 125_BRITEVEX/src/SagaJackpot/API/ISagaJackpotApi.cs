/*
 * Fetches the full saga jackpot spin info for a machine id asynchronously, as a DTO.
 */
using System.Threading.Tasks;
using BRITEVEX.SagaJackpot.Model.Dto;

namespace BRITEVEX.SagaJackpot.API
{
    public interface ISagaJackpotApi
    {
        Task<SagaJackpotsFullSpinInfoDto> GetSagaJackpotSpinInfo(
            int machineId);
    }
}
