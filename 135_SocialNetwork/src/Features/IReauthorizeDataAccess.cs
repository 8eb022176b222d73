/*
 * Declares a check for expired data access and an asynchronous call to renew it.
 */
using System.Threading.Tasks;

namespace SocialNetwork.Features
{
    public interface IReauthorizeDataAccess
    {
        Task ReauthorizeDataAccess();

        bool IsDataAccessExpired();
    }
}
