/*
 * Inventory component initialized from the game state, with an awaitable AddReward that takes a
 * newer state.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Inventory
{
    internal interface IElevatorMiniGameInventory
    {
        void Initialize(BonusGameState gameState);
        void Deinitialize();
        Task<Unit> AddReward(BonusGameState gameState);
    }
}
