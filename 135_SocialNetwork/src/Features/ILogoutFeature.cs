/*
 * Declares one asynchronous operation that logs the current user out.
 */
using System.Threading.Tasks;

namespace SocialNetwork.Features
{
    public interface ILogoutFeature
    {
        Task Logout();
    }
}
