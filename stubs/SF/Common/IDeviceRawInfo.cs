// Stand-in for the framework's raw device description (SF.Common.IDeviceRawInfo): the hardware and system values
// that the device-configuration and screen log senders report.
using System.Collections.Generic;

namespace SF.Common
{
    public partial interface IDeviceRawInfo
    {
        string Manufacturer { get; }
        string Model { get; }
        string OsVersion { get; }
        long TotalMemory { get; }
        IEnumerable<string> SupportedAbis { get; }
        float ScreenDensity { get; }
    }
}
