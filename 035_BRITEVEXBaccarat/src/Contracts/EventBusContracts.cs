/*
 * Names the one event-bus topic the Baccarat controllers share and the event names used on it.
 * BaccaratRootController listens for Init; BaccaratInfoController listens for NewCoin, Restore,
 * Info and Close, and publishes RestoreAvailable, Initialized and PopupClosed.
 */
namespace BRITEVEX.Baccarat.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMBaccaratTopic = "BRITEVEX.Baccarat"; 
    }
    
    internal static class EventBusContractsEvents
    {
        public const string BaccaratInitNotification = "BaccaratInit";
        public const string BaccaratInitializedNotification = "BaccaratInitialized"; 
        public const string BaccaratRestoreNotification = "BaccaratRestore";
        public const string BaccaratRestoreAvailableNotification = "BaccaratRestoreAvailable";
        public const string BaccaratNewCoinNotification = "BaccaratNewCoin";
        public const string BaccaratInfoNotification = "BaccaratInfo";
        public const string BaccaratCloseNotification = "BaccaratClose";
        public const string BaccaratPopupClosedNotification = "BaccaratPopupClosed";
    }
}
