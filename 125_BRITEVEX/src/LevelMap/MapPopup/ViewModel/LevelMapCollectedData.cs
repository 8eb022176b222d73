/*
 * Bundles the popup view, map model, active milestone, width map and avatar URL into one holder;
 * the constructor only stores each argument.
 */
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.MapPopup.Builder;
using BRITEVEX.LevelMap.MapPopup.Contract;

namespace BRITEVEX.LevelMap.MapPopup.ViewModel
{
    /// <summary>
    /// Every field is readonly, so changing any value takes a new instance.
    /// </summary>
    public class LevelMapCollectedData
    {
        public readonly ILevelMapPopup LevelMapView;
        public readonly LevelMapModel MapModel;
        public readonly LevelMapLevelMilestoneWithRewardModel ActiveMilestone;
        public readonly LevelMapScrollItemsWidthHolder WidthMap;
        public readonly string AvatarUrl;

        public LevelMapCollectedData(ILevelMapPopup levelMapView, LevelMapModel mapModel, LevelMapLevelMilestoneWithRewardModel activeMilestone, LevelMapScrollItemsWidthHolder widthMap, string avatarUrl)
        {
            LevelMapView = levelMapView;
            MapModel = mapModel;
            ActiveMilestone = activeMilestone;
            WidthMap = widthMap;
            AvatarUrl = avatarUrl;
        }
    }
}
