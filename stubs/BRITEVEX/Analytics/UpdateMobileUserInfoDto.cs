// Stand-in for the framework's mobile user info request (BRITEVEX.Analytics.UpdateMobileUserInfoDto): the device's
// identifiers, filled by the id service (it is an IDeviceIdentification).
using SF.Common.Env;

namespace BRITEVEX.Analytics
{
    public partial class UpdateMobileUserInfoDto : IDeviceIdentification
    {
        public string Udid { get; set; }
        public string OUid { get; set; }
        public string IMEI { get; set; }
        public string AndroidId { get; set; }
        public string SerialNumber { get; set; }
    }
}
