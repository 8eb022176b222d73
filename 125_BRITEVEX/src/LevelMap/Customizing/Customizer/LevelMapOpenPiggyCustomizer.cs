/*
 * Open piggy customizer that uses the single state name "piggy" for the widget icon, the road item
 * icon and the new-feature content.
 */
namespace BRITEVEX.LevelMap.Customizing.Customizer
{
    public class LevelMapOpenPiggyCustomizer : LevelMapMilestoneCustomizerBase
    {
        protected override string WidgetIconStateName { get; } = "piggy";
        protected override string RoadItemIconStateName { get; } = "piggy";
        protected override string NewFeatureContentStateName { get; } = "piggy";
    }
}
