// Stand-in for the framework's device identification contract (SF.Common.Env.IDeviceIdentification), its advertising
// id: the id for advertisers that the Google id service fills in (055 empties it when tracking is refused).
namespace SF.Common.Env
{
    public partial interface IDeviceIdentification
    {
        string IdForAdvertiser { get; set; }
    }
}
