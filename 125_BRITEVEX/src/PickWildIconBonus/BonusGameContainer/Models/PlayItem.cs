/*
 * ItemId and RoundIndex form "step_{RoundIndex}_item_{ItemId}"; Feature picks static, dim and
 * top_static states, and IconIndex, the only writable field, picks the click states.
 */
namespace BRITEVEX.PickWildIconBonus.BonusGameContainer.Models
{
    public class PlayItem
    {
        public readonly int ItemId;
        public readonly int RoundIndex;
        public readonly int Feature;
        public readonly bool Selected;
        public int IconIndex;

        public PlayItem(int itemId, int roundIndex, int feature, int iconIndex, bool selected)
        {
            ItemId = itemId;
            RoundIndex = roundIndex;
            Feature = feature;
            IconIndex = iconIndex;
            Selected = selected;
        }
    }
}
