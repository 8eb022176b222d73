/*
 * Notification names for the in-game store event bus, kept as internal constants so every use in
 * this assembly shares one spelling of each string. The eight names cover loot boxes, wild item
 * rewards, payment page reset, and store initialization or direct display.
 */
namespace BRITEVEX.InGameStore.Contracts
{
    internal static class EventBusContractsEvents 
    {
        public const string GetLootBoxesInfoNotification = "GetLootBoxesInfo";
        public const string OpenLootBoxNotification = "OpenLootBox";
        public const string GetWildItemRewardsNotification = "GetWildItemRewards";
        public const string ResetPaymentPageNotification = "ResetPaymentPage";
        public const string InitInGameStoreNotification = "InitInGameStore";
        public const string InGameStoreInitializedNotification = "InGameStoreInitialized";
        public const string ShowInGameStoreDirectlyNotification = "ShowInGameStoreDirectly";
        public const string LootBoxPurchasedItemsNotification = "LootBoxPurchasedItems";
    }
}
