// Stand-in for the framework's mobile user info request (BRITEVEX.Analytics.UpdateMobileUserInfoDto), its advertising
// id, as IDeviceIdentification has it.
namespace BRITEVEX.Analytics
{
    public partial class UpdateMobileUserInfoDto
    {
        public string IdForAdvertiser { get; set; }
    }
}
