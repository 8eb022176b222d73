// Stand-in for the framework's device kinds (SF.Common.Env: DeviceType, ResourceFormat) that IDeviceInfo
// implementations report.
namespace SF.Common.Env
{
    public enum DeviceType
    {
        Phone,
        Tablet
    }

    /// <summary>The texture format the device's resources are loaded in; HD and DX mark the high-resolution sets.</summary>
    [System.Flags]
    public enum ResourceFormat
    {
        Rgb = 0,
        HD = 1,
        DX = 2
    }
}
