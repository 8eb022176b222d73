/*
 * Double XP customizer that uses the single state name "doubleXp" for the widget icon, the road
 * item icon and the new-feature content.
 */
namespace BRITEVEX.LevelMap.Customizing.Customizer
{
    public class LevelMapDoubleXpCustomizer : LevelMapMilestoneCustomizerBase
    {
        protected override string WidgetIconStateName { get; } = "doubleXp";
        protected override string RoadItemIconStateName { get; } = "doubleXp";
        protected override string NewFeatureContentStateName { get; } = "doubleXp";
    }
}
