/*
 * Free piggy customizer that uses the single state name "freePiggy" for the widget icon, the road
 * item icon and the new-feature content.
 */
namespace BRITEVEX.LevelMap.Customizing.Customizer
{
    public class LevelMapFreePiggyCustomizer : LevelMapMilestoneCustomizerBase
    {
        protected override string WidgetIconStateName { get; } = "freePiggy";
        protected override string RoadItemIconStateName { get; } = "freePiggy";
        protected override string NewFeatureContentStateName { get; } = "freePiggy";
    }
}
