/*
 * Customizes visuals for one milestone type at three places: the widget icon container, the road
 * milestone item view, and the new feature popup content, which also receives the milestone model
 * with its reward.
 */
using Monosyne.Scene.V3;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.NewFeature.Contract;

namespace BRITEVEX.LevelMap.Customizing
{
    public interface ILevelMapMilestoneCustomizer
    {
        void CustomizeWidgetIcon(ControlNode iconContainer);

        void CustomizeRoadItemIcon(ILevelMapMilestoneItemView roadMilestone);
        void CustomizeNewFeatureContent(ILevelMapNewFeatureRewardCustomizable newFeaturePopup, LevelMapLevelMilestoneWithRewardModel model);
    }
}
