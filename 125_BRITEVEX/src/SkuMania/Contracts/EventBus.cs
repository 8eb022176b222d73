/*
 * Event bus names for the mania feature: its own topic and the arena topic, plus notifications for
 * spin, reward, configuration and its update, arena initialization and machines.
 */
namespace BRITEVEX.SkuMania.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMSkuManiaTopic = "BRITEVEX.SkuMania";
        public const string SMArenaTopic = "BRITEVEX.Arena";
    }

    /// <summary>
    /// Each event value drops the Notification suffix of its constant name.
    /// </summary>
    internal static class EventBusContractsEvents
    {
        public const string SkuManiaSpinNotification = "SkuManiaSpin";
        public const string SkuManiaRewardUserNotification = "SkuManiaRewardUser";
        public const string SkuManiaConfigurationNotification = "SkuManiaConfiguration";
        public const string SkuManiaConfigurationUpdateNotification = "SkuManiaConfigurationUpdate";
        public const string FaceliftArenaInitializedNotification = "FaceliftArenaInitialized";
        public const string SkuManiaMachinesNotification = "SkuManiaMachines";
    }
}
