// Stand-in for the framework's device id service contract (BRITEVEX.Contracts.Settings).
using System.Threading.Tasks;

namespace BRITEVEX.Contracts.Settings
{
    public partial interface IIdService
    {
        Task FillIdentificationAsync(SF.Common.Env.IDeviceIdentification identification);
    }
}
