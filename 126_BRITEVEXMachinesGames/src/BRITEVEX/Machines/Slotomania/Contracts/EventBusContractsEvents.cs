/*
 * Holds internal string constants used as event names, grouped by feature: room state, a set of
 * eight for one card game, progress resets, map opening, spin-session completion and vibration.
 * Each value is the constant's name without the Notification suffix. Matching is by exact text, so
 * changing one literal breaks its pairing with any code that still uses the old string.
 */
namespace BRITEVEX.Machines.Slotomania.Contracts
{
    internal static class EventBusContractsEvents
    {
        public const string GetRoomStateNotification = "GetRoomState";
        public const string SocialLiftRoomStateNotification = "SocialLiftRoomState";

        public const string BaccaratInitNotification = "BaccaratInit";
        public const string BaccaratInitializedNotification = "BaccaratInitialized";
        public const string BaccaratRestoreNotification = "BaccaratRestore";
        public const string BaccaratRestoreAvailableNotification = "BaccaratRestoreAvailable";
        public const string BaccaratNewCoinNotification = "BaccaratNewCoin";
        public const string BaccaratInfoNotification = "BaccaratInfo";
        public const string BaccaratCloseNotification = "BaccaratClose";
        public const string BaccaratPopupClosedNotification = "BaccaratPopupClosed";

        /// <summary>
        /// ResetedProgress and CheckResetedProgress are two distinct strings, and the spelling must
        /// stay exactly as it is for matches to work.
        /// </summary>
        public const string ResetedProgressNotification = "ResetedProgress";

        public const string TryOpenMapNotification = "TryOpenMap";

        public const string CheckResetedProgressNotification = "CheckResetedProgress";

        public const string MfeSpinSessionCompleteNotification = "MfeSpinSessionComplete";

        public const string VibrateNotification = "Vibrate";
    }
}
