/*
 * Declares two cancellable async calls, one returning the game state model and one spinning to
 * return a spin result model, with no album id parameter.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.AceMachine.Common.Service.Services
{
    internal interface IAceMachineService
    {
        Task<GameStateModel> GetState(CancellationToken ct);
        Task<SpinResultModel> Spin(CancellationToken ct);
    }
}
