/*
 * Level bar component initialized with the state, the levels info and a cancellation token, and
 * moved to the next level by an awaitable call.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar
{
    internal interface IElevatorMiniGameLevelBar
    {
        void Initialize(BonusGameState gameState, BonusGameLevelsInfo levelsInfo, CancellationToken cancellationToken);
        void Deinitialize();

        Task<Unit> GoToTheNextLevel(BonusGameState gameState);
    }
}
