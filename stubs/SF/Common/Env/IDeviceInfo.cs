// Stand-in for the framework's device description contract (SF.Common.Env).
namespace SF.Common.Env
{
    public partial interface IDeviceInfo
    {
        string DeviceUniqueIdentifier { get; }
    }

    public enum PlatformType
    {
        Android,
        Ios,
        Standalone
    }
}
