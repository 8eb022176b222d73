/*
 * Builds inventory item states from the game state; itemType is optional and defaults to null.
 */
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Inventory.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Inventory.Interactor
{
    internal interface IInventoryItemBuilder
    {
        InventoryItemState[] Build(BonusGameState gameState, string itemType = null);
    }
}
