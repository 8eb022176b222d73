/*
 * Declares two async requests keyed by album id: one fetches a StateDto, and one posts a spin and
 * returns a SpinResultDto.
 */
using System.Threading.Tasks;
using BRITEVEX.FeatureMachineCommon.Common.Service.Dto;

namespace BRITEVEX.AceMachine.Common.Service.Services
{
    internal interface IAceMachineApi
    {
        Task<StateDto> ExecuteGetStateRequest(int albumId);

        Task<SpinResultDto> ExecutePostSpinRequest(int albumId);
    }
}
