/*
 * Picking screen logic. It exposes the state, the levels info, and the tutorial and info flags.
 * Play takes the picked item id, and the queries report the current level and its type, whether to
 * restore the flow, a bomb pick and last level finish.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Interactor
{
    internal interface IElevatorMiniGameInteractor
    {
        BonusGameState GameState { get; }
        BonusGameLevelsInfo LevelsInfo { get; }
        bool IsTutorialEnd { get; }
        bool IsGrabAndGoTutorial { get; }
        bool ShouldShowInfo { get; }

        Task<Unit> Play(int itemId, CancellationToken stopToken);

        int GetCurrentLevel();
        string GetCurrentLevelType();
        bool ShouldRestoreGameFlow();
        bool IsSelectedItemWithBomb();
        bool IsLastLevelFinished();
    }
}
