/*
 * Asset tag strings for level map screens. Every value starts with level_map, and the popup tag is
 * that bare prefix, so a prefix match on it also matches all the others.
 */
namespace BRITEVEX.LevelMap {
    public static class LevelMapAssetsTag {
        public const string LevelMapPopup = "level_map";
        public const string NewFeaturePopup = "level_map_new_feature";
        public const string PopupTutorial = "level_map_tutorial";
        public const string FinishMap = "level_map_finish_map";
        public const string LevelMapWidget = "level_map_widget";
    }
}
