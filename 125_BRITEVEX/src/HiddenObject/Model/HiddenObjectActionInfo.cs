/*
 * Immutable pair of an action type and the id of the item it targets, fixed at construction.
 */
namespace BRITEVEX.HiddenObject.Model
{
    public class HiddenObjectActionInfo
    {
        public readonly HiddenObjectActionType ActionType;
        public readonly string ItemId;

        public HiddenObjectActionInfo(
            HiddenObjectActionType actionType,
            string itemId)
        {
            ActionType = actionType;
            ItemId = itemId;
        }
    }
}
