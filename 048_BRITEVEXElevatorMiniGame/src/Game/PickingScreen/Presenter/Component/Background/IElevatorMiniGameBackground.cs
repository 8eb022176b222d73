/*
 * Background component with a paired Initialize and Deinitialize, plus separate updates for the
 * theme and for the scene of a level type.
 */
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Background
{
    internal interface IElevatorMiniGameBackground
    {
        void Initialize(BonusGameState gameState, string levelType);
        void Deinitialize();

        void UpdateTheme(BonusGameState gameState);

        void UpdateScene(BonusGameState gameState, string levelType);
    }
}
