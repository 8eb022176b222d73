/*
 * Holds one item's id, group, feature, and its selected and active flags, all fixed at
 * construction because every property is get-only.
 */
namespace BRITEVEX.EiffelTowerBonus.BonusGameContainer.Models
{
    public class EiffelTowerBonusItem
    {
        public int Id { get; }
        public int GroupId { get; }
        public bool Selected { get; }
        public bool Active { get; }
        public int Feature { get; }


        public EiffelTowerBonusItem(int id, int groupId, bool selected, bool active, int feature)
        {
            Id = id;
            GroupId = groupId;
            Selected = selected;
            Active = active;
            Feature = feature;
        }
    }
}
