// Stand-in for the framework's resource-format flags under the name 083's UriResolver reads them by
// (SF.Common.Env.DeviceInfoResourcesFormats): the ResourceFormat values that IDeviceInfo.ResourceFormat is tested for.
namespace SF.Common.Env
{
    public static class DeviceInfoResourcesFormats
    {
        public const ResourceFormat HD = ResourceFormat.HD;
        public const ResourceFormat DX = ResourceFormat.DX;
    }
}
