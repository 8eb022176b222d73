/*
 * Immutable pickable item built from the values in an item DTO's info JSON.
 */
namespace BRITEVEX.ElevatorMiniGame.BonusGame.Model
{
    public class BonusGameItem
    {
        /// <summary>
        /// The JSON feature value is stored as FeatureId, and itemType comes from the JSON
        /// characteristic string.
        /// </summary>
        public BonusGameItem(int id, bool active, int feature, bool selected, int groupId, BonusGameItemType itemType)
        {
            Id = id;
            Active = active;
            FeatureId = feature;
            Selected = selected;
            GroupId = groupId;
            ItemType = itemType;
        }

        public int Id { get; }
        public bool Active { get; }
        public int FeatureId { get; }
        public bool Selected { get; }
        public int GroupId { get; }
        public BonusGameItemType ItemType { get; }
    }
}
