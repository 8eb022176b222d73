/*
 * Wraps another IVkontakteSdk and forwards every call and event subscription to it, with arguments
 * and results passed through unchanged. Each of the nine async methods first awaits
 * SwitchContext.To with the injected thread environment, then awaits the inner call and returns
 * its result. GetCurrentSession and Logout skip that switch and call the inner SDK directly on the
 * caller's context.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Threading;
using Vkontakte;
using Vkontakte.DTOs.Input;
using Vkontakte.DTOs.Output;
using Task = System.Threading.Tasks.Task;

namespace BRITEVEX.Social.Vkontakte
{
    using User = global::Vkontakte.DTOs.Output.User;
    public class VkontakteMarshallDecorator : IVkontakteSdk
    {
        /// <summary>
        /// The inner SDK that receives every forwarded call. The constructor does not null-check
        /// it.
        /// </summary>
        private readonly IVkontakteSdk _vkontakteSdk;
        private readonly IThreadEnvironment _thread;

        public VkontakteMarshallDecorator(IVkontakteSdk vkontakteSdk, IThreadEnvironment thread)
        {
            _vkontakteSdk = vkontakteSdk;
            _thread = thread;
        }

        /// <summary>
        /// Handlers are stored on the inner SDK, so they run wherever that SDK raises the event.
        /// This class adds no context switch for them.
        /// </summary>
        public event System.Func<Task> DialogOpened
        {
            add => _vkontakteSdk.DialogOpened += value;
            remove => _vkontakteSdk.DialogOpened -= value;
        }

        public event System.Func<Task> DialogClosed
        {
            add => _vkontakteSdk.DialogClosed += value;
            remove => _vkontakteSdk.DialogClosed -= value;
        }

        public UserSession GetCurrentSession()
        {
            return _vkontakteSdk.GetCurrentSession();
        }

        public async Task<User> GetCurrentUser()
        {
            // The switch is awaited before the inner call, so the inner SDK is invoked only after
            // the switch completes. Exceptions from the inner task reach the caller through the
            // second await.
            await SwitchContext.To(_thread, false);
            return await _vkontakteSdk.GetCurrentUser();
        }

        public async Task<List<Friend>> GetCurrentUserFriends()
        {
            await SwitchContext.To(_thread, false);
            return await _vkontakteSdk.GetCurrentUserFriends();
        }

        public async Task<VkontaktePermissions> GetCurrentUserPermissions()
        {
            await SwitchContext.To(_thread, false);
            return await _vkontakteSdk.GetCurrentUserPermissions();
        }

        public async Task<UserProfile> GetCurrentUserProfile()
        {
            await SwitchContext.To(_thread, false);
            return await _vkontakteSdk.GetCurrentUserProfile();
        }

        public async Task<List<MinUser>> GetInvitableFriends()
        {
            await SwitchContext.To(_thread, false);
            return await _vkontakteSdk.GetInvitableFriends();
        }

        public async Task<User> GetUserById(long userId)
        {
            await SwitchContext.To(_thread, false);
            return await _vkontakteSdk.GetUserById(userId);
        }

        public async Task<List<User>> GetUsersByIds(IEnumerable<long> userIds)
        {
            await SwitchContext.To(_thread, false);
            return await _vkontakteSdk.GetUsersByIds(userIds);
        }

        public async Task<UserSession> Login(VkontaktePermissions vkontaktePermissions)
        {
            await SwitchContext.To(_thread, false);
            return await _vkontakteSdk.Login(vkontaktePermissions);
        }

        /// <summary>
        /// The inner task is returned without awaiting or switching, so logout starts on the
        /// caller's context.
        /// </summary>
        public Task Logout()
        {
            return _vkontakteSdk.Logout();
        }

        /// <summary>
        /// The message and link are forwarded as given, with no checks here.
        /// </summary>
        public async Task PostToWall(string message, string link)
        {
            await SwitchContext.To(_thread, false);
            await _vkontakteSdk.PostToWall(message, link);
        }
    }
}
