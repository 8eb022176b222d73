/*
 * Display data for one inventory entry. Value, type and image URL are fixed when it is built; only
 * the new-item flag can change, through IsNewItemUpdate.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Inventory.Model
{
    public class InventoryItemState
    {
        public InventoryItemState(string value, string type, string url, bool isNewItem)
        {
            Value = value;
            Type = type;
            Url = url;
            IsNewItem = isNewItem;
        }

        public string Value { get; }
        public string Type { get; }
        public string Url { get; }
        public bool IsNewItem { get; private set; }

        public void IsNewItemUpdate(bool value)
        {
            IsNewItem = value;
        }
    }
}
