/*
 * Base for milestone customizers that turns a reward type into three state names, one for each
 * display surface. Subclasses supply the names. The widget icon gets its name as a posted state
 * machine event, the road item through SetIcon and the new-feature popup through SetContentState.
 * Only the last step can be overridden to add more content, and a subclass whose property throws
 * makes the matching method throw.
 */
using Monosyne.Scene.V3;
using Monosyne.Ext;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.NewFeature.Contract;

namespace BRITEVEX.LevelMap.Customizing
{
    public abstract class LevelMapMilestoneCustomizerBase : ILevelMapMilestoneCustomizer
    {
        protected abstract string WidgetIconStateName { get; }
        protected abstract string RoadItemIconStateName { get; }
        protected abstract string NewFeatureContentStateName { get; }

        public void CustomizeWidgetIcon(ControlNode iconContainer)
        {
            iconContainer.PostStateMachineEvent(WidgetIconStateName);
        }

        public void CustomizeRoadItemIcon(ILevelMapMilestoneItemView roadMilestone)
        {
            roadMilestone.SetIcon(RoadItemIconStateName);
        }

        public virtual void CustomizeNewFeatureContent(ILevelMapNewFeatureRewardCustomizable newFeaturePopup, LevelMapLevelMilestoneWithRewardModel model)
        {
            newFeaturePopup.SetContentState(NewFeatureContentStateName);
        }
    }
}
