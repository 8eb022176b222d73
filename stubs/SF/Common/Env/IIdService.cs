// Stand-in for the framework's device id service contract (SF.Common.Env.IIdService): fills in the device's ids and
// gives the device's footprint.
using System.Threading.Tasks;

namespace SF.Common.Env
{
    public partial interface IIdService
    {
        Task FillIdentificationAsync(IDeviceIdentification identification);

        string CalculateFootprint();
    }
}
