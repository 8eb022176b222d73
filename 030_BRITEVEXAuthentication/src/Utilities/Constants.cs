/*
 * Holds string constants: a session token header key and two command names.
 */
namespace BRITEVEX.Authentication.Utilities
{
    public static class Constants
    {
        public const string SessionTokenHeaderKey = "sessionToken";

        public const string ConnectCmd = "connect";
        public const string ForceLinkCmd = "forceLink";
    }
}
