namespace BRITEVEX.Collections.Api.EventBus
{
    /// <summary>
    /// Event bus names for the collections feature; senders and listeners match on these exact
    /// strings, so renaming a value breaks the link silently at run time.
    /// </summary>
    public class CollectionsEventBusData
    {

        /// <summary>
        /// Topic the collections events are grouped under; the names below are the event ids within
        /// it.
        /// </summary>
        public const string CollectionsTopic = "SM.Collections";

        public const string InitCollections = "SM.InitCollections";
        public const string InitCollectionsResource = "SM.InitCollectionsResource";

        public const string UpdateCollections = "SM.UpdateCollections";
        public const string SkipUpdateCollections = "SM.SkipUpdateCollections";
        public const string CollectionsReady = "SM.CollectionsReady";

        public const string UnlockCollections = "SM.UnlockCollections";

        /// <summary>
        /// The constant name and its string value differ, so search by value when tracing a
        /// subscriber.
        /// </summary>
        public const string TryToUnlockPanel = "SM.TryToUnlockCollectionsPanel";

        public const string TryToResetCollections = "SM.TryToResetCollections";

        public const string HidePanel = "SM.HideCollectionsPanel";
        public const string ShowPanel = "SM.ShowCollectionsPanel";

        public const string CriticalErrorOccured = "SM.CollectionsCriticalError";

        /// <summary>
        /// Constant name says restored reward but the string says only reward; match on the string.
        /// </summary>
        public const string CollectionsRestoredRewardAvailable = "SM.CollectionsRewardAvailable";
        public const string CollectionsMiniGameRewardAvailable = "SM.CollectionsMiniGameRewardAvailable";
        public const string UpdateWatermarkPositionsInfo = "SM.CollectionsUpdateWatermarkPositionsInfo";

        public const string StartCollectionsAnim = "SM.StartCollectionsAnim";
        public const string FinishedCollectionsAnim = "SM.FinishedCollectionsAnim";

    }
}
