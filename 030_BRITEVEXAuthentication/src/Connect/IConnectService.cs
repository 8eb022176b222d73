/*
 * Declares one parameterless async connect call that returns no result.
 */
using System.Threading.Tasks;

namespace BRITEVEX.Authentication.Connect
{
    public interface IConnectService
    {
        Task Connect();
    }
}
