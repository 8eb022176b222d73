/*
 * Inventory view contract exposing only the scene game and an inventory placeholder container.
 */
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View
{
	internal interface IElevatorMiniGameViewInventory
	{
        Monosyne.Game SceneGame { get; }
        ContainerNode InventoryPlaceHolder { get; }
	}
}
