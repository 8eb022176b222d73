/*
 * Open album customizer that uses the single state name "album" for the widget icon, the road item
 * icon and the new-feature content.
 */
namespace BRITEVEX.LevelMap.Customizing.Customizer
{
    public class LevelMapOpenAlbumCustomizer : LevelMapMilestoneCustomizerBase
    {
        protected override string WidgetIconStateName { get; } = "album";
        protected override string RoadItemIconStateName { get; } = "album";
        protected override string NewFeatureContentStateName { get; } = "album";
    }
}
