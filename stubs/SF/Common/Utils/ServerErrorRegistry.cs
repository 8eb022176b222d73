// Stand-in for the framework's table of server error codes (ServerErrorRegistry, which its callers import with
// SF.Common.Utils): the code the game server answers while it is in maintenance.
namespace SF.Common.Utils
{
    public static class ServerErrorRegistry
    {
        /// <summary>The maintenance code of the server stand-in (the real server's table is not in the tree).</summary>
        public const long MaintenanceErrorCode = 503;

        public static bool IsMaintenanceError(long errorCode) => errorCode == MaintenanceErrorCode;
    }
}
