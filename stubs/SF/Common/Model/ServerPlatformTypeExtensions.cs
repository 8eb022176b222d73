// Stand-in for the framework's platform-name helper (SF.Common.Model): the store platform a server platform type is
// named by in asset paths, its own name.
namespace SF.Common.Model
{
    public static class ServerPlatformTypeExtensions
    {
        public static string ToStorePlatform(this ServerPlatformType platformType)
        {
            return platformType.ToString();
        }
    }
}
