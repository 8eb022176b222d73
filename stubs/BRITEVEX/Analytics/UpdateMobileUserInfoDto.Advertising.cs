// Stand-in for the framework's mobile user info request (BRITEVEX.Analytics.UpdateMobileUserInfoDto), its advertising
// ids, as IDeviceIdentification has them.
namespace BRITEVEX.Analytics
{
    public partial class UpdateMobileUserInfoDto
    {
        public string IdForAdvertiser { get; set; }
        public string IdAdvertiser { get; set; }
        public string AdvertisingId { get; set; }
    }
}
