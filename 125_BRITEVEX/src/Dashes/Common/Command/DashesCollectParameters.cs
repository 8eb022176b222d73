/*
 * Carries the inputs of a dashes collect: the sub-feature, the arena reward id, the asset ids,
 * dash counters and two display flags, each set in the constructor.
 */
namespace BRITEVEX.Dashes.Common.Command
{
    public class DashesCollectParameters
    {
        public readonly int CurrentDash;

        public readonly int TotalDashes;

        public readonly DashesSubFeatureType SubFeature;
        public readonly string ArenaRewardId;
        /// <summary>
        /// Unlike the other fields, AssetIds is not readonly, so holders can replace the array
        /// after construction.
        /// </summary>
        public string[] AssetIds;

        /// <summary>
        /// Given by the bar's collect (both false there); nothing reads them yet.
        /// </summary>
        public readonly bool SuppressErrorPopup;
        public readonly bool ShowCollectSoundEffect;
        

        /// <summary>
        /// Both counters default to 0, and only ShowCollectSoundEffect defaults to true.
        /// </summary>
        public DashesCollectParameters(
            DashesSubFeatureType subFeature,
            string arenaRewardId,
            string[] assetIds,
            int currentDash = 0,
            int totalDashes = 0,
            bool suppressErrorPopup = false,
            bool showCollectSoundEffect = true)
        {
            SuppressErrorPopup = suppressErrorPopup;
            ShowCollectSoundEffect = showCollectSoundEffect;
            CurrentDash = currentDash;
            TotalDashes = totalDashes;
            SubFeature = subFeature;
            ArenaRewardId = arenaRewardId;
            AssetIds = assetIds;
        }
    }
}
