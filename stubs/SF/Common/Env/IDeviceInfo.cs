// Stand-in for the framework's device description contract (SF.Common.Env).
using SF.Common.Model;

namespace SF.Common.Env
{
    public partial interface IDeviceInfo
    {
        string DeviceUniqueIdentifier { get; }

        /// <summary>The resource formats the device loads (083's UriResolver picks the HD or DX folder by it).</summary>
        ResourceFormat ResourceFormat { get; }

        ServerPlatformType ServerPlatformType { get; }

        /// <summary>The app's version name, as the store shows it.</summary>
        string ApplicationVersion { get; }

        /// <summary>The device's language (two letters).</summary>
        string ClientLanguage { get; }
    }

    public enum PlatformType
    {
        Android,
        Ios,
        Standalone
    }
}
