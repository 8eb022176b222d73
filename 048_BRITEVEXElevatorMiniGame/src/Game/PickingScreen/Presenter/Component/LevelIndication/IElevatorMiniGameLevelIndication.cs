/*
 * Level indication component with an init and deinit pair and a setter that takes the game state.
 */
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelIndication
{
    internal interface IElevatorMiniGameLevelIndication
    {
        void Initialize(BonusGameState gameState);
        void Deinitialize();

        void SetLevelIndication(BonusGameState gameState);
    }
}
