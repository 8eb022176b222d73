// Stand-in for the framework's table of server error codes (ServerErrorRegistry, which its callers import with
// SF.Common.Utils): the code the game server answers while it is in maintenance, and for a bonus already collected.
namespace SF.Common.Utils
{
    public static class ServerErrorRegistry
    {
        /// <summary>
        /// The maintenance code, named to fit: no maintenance code is in the tree (the real server's table is not), so it
        /// is the HTTP status 503 Service Unavailable, which the server stand-in answers when a test enqueues it.
        /// </summary>
        public const long MaintenanceErrorCode = 503;

        public static bool IsMaintenanceError(long errorCode) => errorCode == MaintenanceErrorCode;

        /// <summary>
        /// The code the server answers a collect of a bonus already collected, named to fit (none is in the tree): the
        /// HTTP status 409 Conflict.
        /// </summary>
        public const long BonusAlreadyCollectedErrorCode = 409;

        public static bool IsBonusAlreadyCollectedError(long errorCode) => errorCode == BonusAlreadyCollectedErrorCode;

        /// <summary>The star dice bonus was collected already (its legacy calls answer so, as the other bonuses do).</summary>
        public static bool IsStarDiceBonusAlreadyCollected(long errorCode) => errorCode == BonusAlreadyCollectedErrorCode;
    }
}
