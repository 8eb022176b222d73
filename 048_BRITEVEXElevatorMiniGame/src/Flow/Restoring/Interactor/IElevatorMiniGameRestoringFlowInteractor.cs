/*
 * Restoring flow step that loads existing games from a context with a stop token.
 * LoadExistingGames returns only Unit, so the loaded games are exposed as the ExistingGames array.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.ElevatorMiniGame.Api.Model;
using BRITEVEX.ElevatorMiniGame.Common.Model;

namespace BRITEVEX.ElevatorMiniGame.Flow.Restoring.Interactor
{
    internal interface IElevatorMiniGameRestoringFlowInteractor
    {
        ElevatorMiniGameInfo[] ExistingGames { get; }
        Task<Unit> LoadExistingGames(ElevatorMiniGameContext context, CancellationToken stopToken);
    }
}
