// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Threading.Tasks;
using BRITEVEX.FeatureMachineCommon.Common.Service.Dto;

namespace BRITEVEX.FeatureMachineCommon.Common.Service.Services
{
    /// <summary>The machine server: a machine's state and a spin on it.</summary>
    public interface IMachineApi
    {
        Task<StateDto> ExecuteGetStateRequest(string machineId);

        Task<SpinResultDto> ExecutePostSpinRequest(string machineId);
    }
}
