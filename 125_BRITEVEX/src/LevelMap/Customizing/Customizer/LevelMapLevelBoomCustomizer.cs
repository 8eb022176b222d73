/*
 * Level Boom booster customizer that uses the single state name "levelBoom" for the widget icon,
 * the road item icon and the new-feature content.
 */
namespace BRITEVEX.LevelMap.Customizing.Customizer
{
    public class LevelMapLevelBoomCustomizer : LevelMapMilestoneCustomizerBase
    {
        protected override string WidgetIconStateName { get; } = "levelBoom";
        protected override string RoadItemIconStateName { get; } = "levelBoom";
        protected override string NewFeatureContentStateName { get; } = "levelBoom";
    }
}
