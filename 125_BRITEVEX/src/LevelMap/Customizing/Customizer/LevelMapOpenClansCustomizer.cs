/*
 * Open clans customizer that uses the single state name "clans" for the widget icon, the road item
 * icon and the new-feature content.
 */
namespace BRITEVEX.LevelMap.Customizing.Customizer
{
    public class LevelMapOpenClansCustomizer : LevelMapMilestoneCustomizerBase
    {
        protected override string WidgetIconStateName { get; } = "clans";
        protected override string RoadItemIconStateName { get; } = "clans";
        protected override string NewFeatureContentStateName { get; } = "clans";
    }
}
