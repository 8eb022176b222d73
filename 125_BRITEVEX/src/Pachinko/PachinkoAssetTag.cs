/*
 * String asset tags and integer multi-scene tags for the pachinko feature.
 */
namespace BRITEVEX.Pachinko
{
    public static class PachinkoAssetTag
    {
        public const string PachinkoGame = "PachinkoGame";
        public const string PachinkoGameTutorial = "PachinkoGameTutorial";
        public const string PachinkoHeatTutorial = "PachinkoHeatTutorial";
        public const string PachinkoGameReward = "PachinkoGameReward";
        public const string PachinkoSKUsIcons = "PachinkoSKUsIcons";
        /// <summary>
        /// The leading zeros are ignored, so these tags are 0, 1 and 2.
        /// </summary>
        public const int PachinkoSkuMultiSceneTag = 0000;
        public const int PachinkoJackpotSkuMultiSceneTag = 0001;
        public const int PachinkoBundleSkuMultiSceneTag = 0002;
        /// <summary>
        /// These marker tags reuse 0 and 1, so tag numbers are distinct only within each group, not
        /// across the class.
        /// </summary>
        public const int PachinkoMarkerMultiSceneTag = 0000;
        public const int PachinkoBuyDeluxeMarkerMultiSceneTag = 0001;
    }
}
