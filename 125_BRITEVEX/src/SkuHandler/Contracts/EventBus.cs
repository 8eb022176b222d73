/*
 * Event bus topic and notification name strings used by the SKU handler. Every topic except
 * Boosters carries the shared dotted prefix.
 */
namespace BRITEVEX.SkuHandler.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMPachinkoTopic = "BRITEVEX.Pachinko";
        public const string BoostersTopic = "Boosters";
        public const string SMSlotoCardsTopic = "BRITEVEX.SlotoCards";
        public const string SMSagaJackpotTopic = "BRITEVEX.SagaJackpot";
        public const string SMSharedCollectiblesTopic = "BRITEVEX.Shared.Collectibles";
    }

    /// <summary>
    /// Each event value equals its constant name with the Notification suffix removed, e.g.
    /// RefreshBoostersNotification maps to RefreshBoosters.
    /// </summary>
    internal static class EventBusContractsEvents
    {
        public const string RefreshBoostersNotification = "RefreshBoosters";
        public const string SlotoCardsChoosePackageNotification = "SlotoCardsChoosePackage";
        public const string GetPackagesInfoNotification = "GetPackagesInfo";
        public const string OpenPachinkoNotification = "OpenPachinko";
        public const string PlayJackpotMiniGameNotification = "PlayJackpotMiniGame";
    }
}
