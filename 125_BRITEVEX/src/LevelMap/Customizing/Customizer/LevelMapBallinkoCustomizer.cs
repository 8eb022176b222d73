/*
 * Ballinko customizer that sends the same "ballinko" state name to the widget icon, the road item
 * icon and the new-feature content.
 */
namespace BRITEVEX.LevelMap.Customizing.Customizer
{
    public class LevelMapBallinkoCustomizer : LevelMapMilestoneCustomizerBase
    {
        protected override string WidgetIconStateName { get; } = "ballinko";
        protected override string RoadItemIconStateName { get; } = "ballinko";
        protected override string NewFeatureContentStateName { get; } = "ballinko";
    }
}
