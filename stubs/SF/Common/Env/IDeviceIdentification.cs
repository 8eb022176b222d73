// Stand-in for the framework's device identification contract (SF.Common.Env.IDeviceIdentification): the device
// ids that an IIdService fills in.
namespace SF.Common.Env
{
    public partial interface IDeviceIdentification
    {
        string Udid { get; set; }
        string OUid { get; set; }
        string IMEI { get; set; }
        string AndroidId { get; set; }
        string SerialNumber { get; set; }
    }
}
