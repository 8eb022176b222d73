/*
 * Abstracts how a user session is obtained and how the login is cleared.
 */
using System.Threading.Tasks;
using Vkontakte.DTOs.Input;

namespace Vkontakte.Services
{
    internal interface IAuthorizer
    {
        Task<UserSession> Login(VkontaktePermissions vkontaktePermissions);
        Task Logout();
    }
}
