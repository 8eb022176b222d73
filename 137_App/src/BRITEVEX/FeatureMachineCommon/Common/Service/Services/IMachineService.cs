// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.FeatureMachineCommon.Common.Service.Services
{
    public interface IMachineService
    {
        Task<GameStateModel> GetState(CancellationToken ct);
        Task<SpinResultModel> Spin(CancellationToken ct);
    }
}
