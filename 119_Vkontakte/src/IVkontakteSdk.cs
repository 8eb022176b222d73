/*
 * Defines the public SDK surface: login and logout, a synchronous read of the stored session, and
 * asynchronous queries and a wall post. Decorators implement it to add serialization or scheduler
 * dispatch around another instance.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Vkontakte.DTOs.Input;
using Vkontakte.DTOs.Output;

namespace Vkontakte
{
    public interface IVkontakteSdk
    {
        /// <summary>
        /// Raised around the login dialog; handlers return a Task that is awaited before the login
        /// continues.
        /// </summary>
        event Func<Task> DialogOpened;
        event Func<Task> DialogClosed;
        Task<UserSession> Login(VkontaktePermissions vkontaktePermissions);
        Task Logout();
        Task<User> GetCurrentUser();
        /// <summary>
        /// Synchronous, without a network call; may return null when nothing is stored.
        /// </summary>
        UserSession GetCurrentSession();
        Task<User> GetUserById(long userId);
        Task<List<User>> GetUsersByIds(IEnumerable<long> userIds);
        Task<UserProfile> GetCurrentUserProfile();
        Task<List<Friend>> GetCurrentUserFriends();
        Task<List<MinUser>> GetInvitableFriends();
        Task<VkontaktePermissions> GetCurrentUserPermissions();
        Task PostToWall(string message, string link);
    }
}
