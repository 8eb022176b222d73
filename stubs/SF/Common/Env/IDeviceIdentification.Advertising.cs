// Stand-in for the framework's device identification contract (SF.Common.Env.IDeviceIdentification), its advertising
// ids: the id for advertisers and the advertising id that the Google id service fills in, and the advertiser id
// (055 empties the advertiser ids when tracking is refused).
namespace SF.Common.Env
{
    public partial interface IDeviceIdentification
    {
        string IdForAdvertiser { get; set; }
        string IdAdvertiser { get; set; }
        string AdvertisingId { get; set; }
    }
}
