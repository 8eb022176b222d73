/*
 * Level transition component with init and deinit that plays awaitable open and close level
 * animations for a game state.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Transition
{
    internal interface IElevatorMiniGameLevelTransitionAnimation
    {
        void Initialize(BonusGameState gameState);
        void Deinitialize();

        Task<Unit> ShowOpenLevelAnimation(BonusGameState gameState);
        Task<Unit> ShowCloseLevelAnimation(BonusGameState gameState);
    }
}
