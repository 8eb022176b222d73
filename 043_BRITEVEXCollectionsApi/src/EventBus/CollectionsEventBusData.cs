/*
 * String constants for the collections event bus: one topic name and the message names published
 * or subscribed on it.
 */
namespace BRITEVEX.Collections.Api.EventBus
{
    public class CollectionsEventBusData
    {

        /// <summary>
        /// Listeners match on these values, not on the constant names, so changing a value breaks
        /// any subscriber that uses the old text.
        /// </summary>
        public const string CollectionsTopic = "BRITEVEX.Collections";

        public const string InitCollections = "BRITEVEX.InitCollections";
        public const string InitCollectionsResource = "BRITEVEX.InitCollectionsResource";

        public const string UpdateCollections = "BRITEVEX.UpdateCollections";
        public const string SkipUpdateCollections = "BRITEVEX.SkipUpdateCollections";
        public const string CollectionsReady = "BRITEVEX.CollectionsReady";

        public const string UnlockCollections = "BRITEVEX.UnlockCollections";

        /// <summary>
        /// The value and the constant name differ here, and the value also adds the word
        /// "Collections".
        /// </summary>
        public const string TryToUnlockPanel = "BRITEVEX.TryToUnlockCollectionsPanel";

        public const string TryToResetCollections = "BRITEVEX.TryToResetCollections";

        public const string HidePanel = "BRITEVEX.HideCollectionsPanel";
        public const string ShowPanel = "BRITEVEX.ShowCollectionsPanel";

        public const string CriticalErrorOccured = "BRITEVEX.CollectionsCriticalError";

        /// <summary>
        /// This value uses the "SM." prefix instead of "BRITEVEX.", and it omits "Restored" from
        /// the constant's name.
        /// </summary>
        public const string CollectionsRestoredRewardAvailable = "SM.CollectionsRewardAvailable";
        public const string CollectionsMiniGameRewardAvailable = "BRITEVEX.CollectionsMiniGameRewardAvailable";
        public const string UpdateWatermarkPositionsInfo = "BRITEVEX.CollectionsUpdateWatermarkPositionsInfo";

        /// <summary>
        /// The two animation messages also use the "SM." prefix, so they differ from most of the
        /// BRITEVEX-prefixed names.
        /// </summary>
        public const string StartCollectionsAnim = "SM.StartCollectionsAnim";
        public const string FinishedCollectionsAnim = "SM.FinishedCollectionsAnim";

    }
}
