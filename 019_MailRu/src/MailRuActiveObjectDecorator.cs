/*
 * Forwards each IMailRu operation to a wrapped instance, but starts every call through a
 * TaskFactory bound to the TaskScheduler passed in. The wrapped method therefore begins running on
 * that scheduler rather than on the caller's thread. Unwrap turns the outer task-of-task into one
 * that completes with the inner call's result or exception. CurrentSession and the two events are
 * forwarded directly without scheduling.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MailRu.Model;

namespace MailRu
{
    public class MailRuActiveObjectDecorator : IMailRu
    {
        /// <summary>
        /// All calls share this factory, so they all queue on the one scheduler given to the
        /// constructor.
        /// </summary>
        private readonly TaskFactory _taskFactory;
        private readonly IMailRu _mailRu;

        public MailRuActiveObjectDecorator(IMailRu mailRu, TaskScheduler taskScheduler)
        {
            _mailRu = mailRu;
            // DenyChildAttach stops tasks created inside a call from attaching as children and
            // delaying completion. HideScheduler makes code inside a call see
            // TaskScheduler.Default as current, so tasks it starts itself do not land on this
            // scheduler.
            _taskFactory = new TaskFactory(CancellationToken.None, 
                TaskCreationOptions.DenyChildAttach | TaskCreationOptions.HideScheduler,
                TaskContinuationOptions.DenyChildAttach | TaskContinuationOptions.HideScheduler,
                taskScheduler);
        }

        public Task<Session> Authenticate(Permission[] permissions = null)
        {
            // A null permissions argument is passed straight through to the wrapped instance
            // unchanged.
            return StartNewAndUnwrap(() => _mailRu.Authenticate(permissions));
        }

        public Task<Session> RefreshSession()
        {
            return StartNewAndUnwrap(() => _mailRu.RefreshSession());
        }

        /// <summary>
        /// The property is read on the caller's thread, not on the scheduler.
        /// </summary>
        public Session CurrentSession => _mailRu.CurrentSession;

        public Task Logout()
        {
            return StartNewAndUnwrap(() => _mailRu.Logout());
        }

        public Task<User> GetCurrentUser()
        {
            return StartNewAndUnwrap(() => _mailRu.GetCurrentUser());
        }

        public Task<string> PostToWall(string message, string title = null, string userText = null, string imageUrl = null,
            string linkOne = null, string linkOneText = null, string linkTwo = null, string linkTwoText = null)
        {
            return StartNewAndUnwrap(() => _mailRu.PostToWall(message, title, userText, imageUrl, linkOne, linkOneText, linkTwo,
                linkTwoText));
        }

        public Task<bool> CheckPermission(Permission permission)
        {
            return StartNewAndUnwrap(() => _mailRu.CheckPermission(permission));
        }

        public Task<string> ShareLink(string url, string title = null, string message = null, string imageUrl = null,
            string userText = null)
        {
            return StartNewAndUnwrap(() => _mailRu.ShareLink(url, title, message, imageUrl, userText));
        }

        public Task<bool> InviteFriend()
        {
            return StartNewAndUnwrap(() => _mailRu.InviteFriend());
        }

        public Task<IReadOnlyCollection<User>> GetFriendInfo(params string[] ids)
        {
            return StartNewAndUnwrap(() => _mailRu.GetFriendInfo(ids));
        }

        public Task<IReadOnlyCollection<string>> GetFriendsIds()
        {
            return StartNewAndUnwrap(() => _mailRu.GetFriendsIds());
        }

        public Task<IReadOnlyCollection<User>> GetFriends()
        {
            return StartNewAndUnwrap(() => _mailRu.GetFriends());
        }

        public Task<IReadOnlyCollection<string>> GetInAppFriendsIds()
        {
            return StartNewAndUnwrap(() => _mailRu.GetInAppFriendsIds());
        }

        public Task<IReadOnlyCollection<User>> GetInAppFriends()
        {
            return StartNewAndUnwrap(() => _mailRu.GetInAppFriends());
        }

        public Task<IReadOnlyCollection<string>> GetOnlineFriendsIds()
        {
            return StartNewAndUnwrap(() => _mailRu.GetOnlineFriendsIds());
        }

        public Task<IReadOnlyCollection<User>> GetOnlineFriends()
        {
            return StartNewAndUnwrap(() => _mailRu.GetOnlineFriends());
        }

        /// <summary>
        /// StartNew alone would give a Task&lt;Task&lt;T&gt;&gt; that completes as soon as the
        /// delegate returns its inner task; Unwrap waits for the inner task and surfaces its result
        /// or fault.
        /// </summary>
        private Task<T> StartNewAndUnwrap<T>(Func<Task<T>> action)
        {
            return _taskFactory.StartNew(action).Unwrap();
        }

        private Task StartNewAndUnwrap(Func<Task> action)
        {
            return _taskFactory.StartNew(action).Unwrap();
        }

        /// <summary>
        /// Handlers are added to the wrapped instance, so they are invoked however it raises them,
        /// not through this scheduler.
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
    }
}
