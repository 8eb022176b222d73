/*
 * Describes one booster item of a round as read-only fields that are set once in the constructor.
 * BoosterReward is optional and null by default, so readers such as the controller's SetViewData
 * must null-check it before use.
 */
namespace BRITEVEX.BoosterBonusEpisodes2.BonusGameContainer.Models
{
    public class Episodes2BoosterItemDto
    {
        public readonly int ItemId;
        public readonly bool Active;
        public readonly int Feature;
        public readonly bool Selected;
        public readonly int GroupId;
        public readonly double Value;
        public readonly Episodes2BoosterRewardDto BoosterReward;

        public Episodes2BoosterItemDto(int itemId, bool active, int feature, bool selected, int groupId, double itemValue, Episodes2BoosterRewardDto boosterReward = null)
        {
            ItemId = itemId;
            Active = active;
            Feature = feature;
            Selected = selected;
            GroupId = groupId;
            Value = itemValue;
            BoosterReward = boosterReward;
        }
    }
}
