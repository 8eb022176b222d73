/*
 * Wraps another IMailRu and routes every async call through one SynchronizedSemaphore shared by
 * the instance. Each call awaits the semaphore before the wrapped method is even invoked, and
 * releases it only after the wrapped task has finished, whether it succeeded or failed.
 * CurrentSession and the event subscriptions bypass the semaphore. Dispose disposes the semaphore,
 * so the facade must not be used after it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MailRu.Dto;
using MailRu.Model;

namespace MailRu
{
    public class MailRuFacade : IMailRu, IDisposable
    {
        private readonly IMailRu _mailRu;
        /// <summary>
        /// This is the only synchronization state. Every Execute call on this instance waits on it,
        /// whatever operation it wraps.
        /// </summary>
        private readonly SynchronizedSemaphore _semaphore = new SynchronizedSemaphore();

        public MailRuFacade(IMailRu mailRu)
        {
            _mailRu = mailRu;
        }

        public Task<Session> Authenticate(Permission[] permissions = null)
        {
            return Execute(() => _mailRu.Authenticate(permissions));
        }

        public Task<Session> RefreshSession()
        {
            return Execute(() => _mailRu.RefreshSession());
        }

        /// <summary>
        /// The property reads the wrapped instance directly, so it can be read while a guarded call
        /// such as Authenticate is still running.
        /// </summary>
        public Session CurrentSession => _mailRu.CurrentSession;

        public Task Logout()
        {
            return Execute(() => _mailRu.Logout());
        }

        public Task<User> GetCurrentUser()
        {
            return Execute(() => _mailRu.GetCurrentUser());
        }

        public Task<string> PostToWall(string message, string title = null, string userText = null, string imageUrl = null,
            string linkOne = null, string linkOneText = null, string linkTwo = null, string linkTwoText = null)
        {
            return Execute(() => _mailRu.PostToWall(message, title, userText, imageUrl, linkOne, linkOneText, linkTwo,
                linkTwoText));
        }

        public Task<bool> CheckPermission(Permission permission)
        {
            return Execute(() => _mailRu.CheckPermission(permission));
        }

        public Task<string> ShareLink(string url, string title = null, string message = null, string imageUrl = null,
            string userText = null)
        {
            return Execute(() => _mailRu.ShareLink(url, title, message, imageUrl, userText));
        }

        public Task<bool> InviteFriend()
        {
            return Execute(() => _mailRu.InviteFriend());
        }

        public Task<IReadOnlyCollection<User>> GetFriendInfo(params string[] ids)
        {
            return Execute(() => _mailRu.GetFriendInfo(ids));
        }

        public Task<IReadOnlyCollection<string>> GetFriendsIds()
        {
            return Execute(() => _mailRu.GetFriendsIds());
        }

        public Task<IReadOnlyCollection<User>> GetFriends()
        {
            return Execute(() => _mailRu.GetFriends());
        }

        public Task<IReadOnlyCollection<string>> GetInAppFriendsIds()
        {
            return Execute(() => _mailRu.GetInAppFriendsIds());
        }

        public Task<IReadOnlyCollection<User>> GetInAppFriends()
        {
            return Execute(() => _mailRu.GetInAppFriends());
        }

        public Task<IReadOnlyCollection<string>> GetOnlineFriendsIds()
        {
            return Execute(() => _mailRu.GetOnlineFriendsIds());
        }

        public Task<IReadOnlyCollection<User>> GetOnlineFriends()
        {
            return Execute(() => _mailRu.GetOnlineFriends());
        }

        /// <summary>
        /// Subscriptions go straight to the wrapped instance; handlers run however it raises them,
        /// outside the semaphore.
        /// </summary>
        public event Func<Task> NativeDialogOpened
        {
            add { _mailRu.NativeDialogOpened += value; }
            remove { _mailRu.NativeDialogOpened -= value; }
        }

        public event Func<Task> NativeDialogClosed
        {
            add { _mailRu.NativeDialogClosed += value; }
            remove { _mailRu.NativeDialogClosed -= value; }
        }

        public void Dispose()
        {
            _semaphore.Dispose();
        }

        /// <summary>
        /// func is called only after Wait completes, so the wrapped method does not start until the
        /// slot is held. The finally also releases if func throws before returning a task.
        /// </summary>
        private async Task Execute(Func<Task> func)
        {
            await _semaphore.Wait();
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
        /// The result is awaited inside the try, so the semaphore stays held until the wrapped task
        /// finishes, not just until it is created.
        /// </summary>
        private async Task<T> Execute<T>(Func<Task<T>> func)
        {
            await _semaphore.Wait();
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
