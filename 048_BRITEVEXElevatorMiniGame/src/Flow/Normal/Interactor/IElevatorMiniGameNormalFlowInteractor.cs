/*
 * Normal flow step that activates a mini game from a context with a stop token. ActivateMiniGame
 * returns only Unit, so the activated game is exposed through the ActivatedGame property.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.ElevatorMiniGame.Api.Model;
using BRITEVEX.ElevatorMiniGame.Common.Model;

namespace BRITEVEX.ElevatorMiniGame.Flow.Normal.Interactor
{
    internal interface IElevatorMiniGameNormalFlowInteractor
    {
        ElevatorMiniGameInfo ActivatedGame { get; }
        Task<Unit> ActivateMiniGame(ElevatorMiniGameContext context, CancellationToken stopToken);
    }
}
