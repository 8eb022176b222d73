/*
 * Tooltip component with init and deinit, refreshed from the game state through Update.
 */
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Tooltip
{
    internal interface IElevatorMiniGameTooltip
    {
        void Initialize(BonusGameState gameState);
        void Deinitialize();

        void Update(BonusGameState gameState);
    }
}
