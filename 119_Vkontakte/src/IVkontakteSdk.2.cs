namespace Vkontakte
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using DTOs.Input;
    using DTOs.Output;

    /// <summary>
    /// Public entry point for signing in and calling the social network on the user's behalf.
    /// </summary>
    public interface IVkontakteSdk
    {
        /// <summary>
        /// Raised around the browser dialog so the host can react, for example by pausing its own
        /// UI.
        /// </summary>
        event Func<Task> DialogOpened;
        event Func<Task> DialogClosed;
        
        Task<UserSession> Login(VkontaktePermissions vkontaktePermissions);

        Task Logout();

        Task<User> GetCurrentUser();

        /// <summary>
        /// Returns the current session synchronously, without a network call.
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
