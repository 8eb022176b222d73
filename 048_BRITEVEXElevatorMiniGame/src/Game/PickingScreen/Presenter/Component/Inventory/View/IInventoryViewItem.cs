/*
 * Inventory view item with a new-item flag and setup from a reward image node.
 */
using BRITEVEX.ElevatorMiniGame.Common.Cache;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Inventory.View
{
    public interface IInventoryViewItem
    {
        bool IsNewItem { get; }

        void InitializeItemImage(ImageCacheNode rewardImageNode);
    }
}
