/*
 * Wraps another IVkontakteSdk so that its asynchronous operations run one at a time. Each call
 * waits on a single-slot semaphore, awaits the inner task to completion, and then releases the
 * slot. GetCurrentSession is passed straight through without waiting, and the two dialog events
 * are forwarded so handlers attach directly to the wrapped instance. A later call therefore starts
 * only after the previous one has fully finished, including any login dialog it opened.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Vkontakte.DTOs.Input;
using Vkontakte.DTOs.Output;

namespace Vkontakte
{
    public class AuthorizationSynchronizationDecorator : IVkontakteSdk
    {
        private readonly IVkontakteSdk _vkontakte;
        /// <summary>
        /// An initial count of 1 makes this a mutex for async code. SemaphoreSlim is not reentrant,
        /// so a call made through this decorator while another of its calls is running waits until
        /// that one ends.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1);

        public AuthorizationSynchronizationDecorator(IVkontakteSdk vkontakte)
        {
            _vkontakte = vkontakte;
        }

        public event Func<Task> DialogOpened
        {
            add { _vkontakte.DialogOpened += value; }
            remove { _vkontakte.DialogOpened -= value; }
        }

        public event Func<Task> DialogClosed
        {
            add { _vkontakte.DialogClosed += value; }
            remove { _vkontakte.DialogClosed -= value; }
        }

        public Task<UserSession> Login(VkontaktePermissions vkontaktePermissions)
        {
            return Execute(() => _vkontakte.Login(vkontaktePermissions));
        }

        public Task Logout()
        {
            return Execute(() => _vkontakte.Logout());
        }

        public Task<User> GetCurrentUser()
        {
            return Execute(() => _vkontakte.GetCurrentUser());
        }

        /// <summary>
        /// Not serialized: it is synchronous and makes no network call, so it can run while another
        /// call holds the semaphore.
        /// </summary>
        public UserSession GetCurrentSession()
        {
            return _vkontakte.GetCurrentSession();
        }

        public Task<User> GetUserById(long userId)
        {
            return Execute(() => _vkontakte.GetUserById(userId));
        }

        public Task<List<User>> GetUsersByIds(IEnumerable<long> userIds)
        {
            return Execute(() => _vkontakte.GetUsersByIds(userIds));
        }

        public Task<UserProfile> GetCurrentUserProfile()
        {
            return Execute(() => _vkontakte.GetCurrentUserProfile());
        }

        public Task<List<Friend>> GetCurrentUserFriends()
        {
            return Execute(() => _vkontakte.GetCurrentUserFriends());
        }

        public Task<List<MinUser>> GetInvitableFriends()
        {
            return Execute(() => _vkontakte.GetInvitableFriends());
        }

        public Task<VkontaktePermissions> GetCurrentUserPermissions()
        {
            return Execute(() => _vkontakte.GetCurrentUserPermissions());
        }

        public Task PostToWall(string message, string link)
        {
            return Execute(() => _vkontakte.PostToWall(message, link));
        }

        /// <summary>
        /// Waits with no cancellation, so a queued call stays queued until the slot frees. The
        /// release sits in finally so a faulted inner task still lets the next caller in.
        /// </summary>
        private async Task Execute(Func<Task> func)
        {
            await _semaphore.WaitAsync(CancellationToken.None);
            try
            {
                await func();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Same as the non-generic overload, but returns the inner task's result.
        /// </summary>
        private async Task<T> Execute<T>(Func<Task<T>> func)
        {
            await _semaphore.WaitAsync(CancellationToken.None);
            try
            {
                return await func();
            }
            finally
            {
                _semaphore.Release();
            }
        }
    }
}
