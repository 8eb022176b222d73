/*
 * Wraps another IFacebook and forwards every member to it. Each Task-returning call is started as
 * a delegate on the scheduler passed to the constructor. The task that delegate returns is
 * flattened with Unwrap, so the caller gets one task that finishes when the wrapped operation
 * finishes. Properties, the synchronous methods and the event add/remove accessors skip the
 * scheduler and reach the wrapped instance on the caller's thread.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using Facebook.Common.Model;
using System.Collections.Generic;
using Facebook.Common;

namespace Facebook.Common
{
    public class FacebookActiveObjectDecorator: IFacebook
    {
        private readonly IFacebook _facebook;
        private readonly TaskFactory _taskFactory;

        public FacebookActiveObjectDecorator(IFacebook facebook, TaskScheduler scheduler)
        {
            _facebook = facebook;
            // DenyChildAttach stops tasks created inside the delegates from attaching as children
            // of the outer task. HideScheduler makes code inside a delegate see the default
            // scheduler as current, so work it starts itself does not also queue on the given
            // scheduler. CancellationToken.None means work cannot be cancelled once it has been
            // queued.
            _taskFactory = new TaskFactory(CancellationToken.None,
                TaskCreationOptions.DenyChildAttach | TaskCreationOptions.HideScheduler,
                TaskContinuationOptions.DenyChildAttach | TaskContinuationOptions.HideScheduler,
                scheduler);
        }
       

        public string[] GrantedPermissions => _facebook.GrantedPermissions;

        public string Api => _facebook.Api;

        public DateTime TokenExpirationTime => _facebook.TokenExpirationTime;

        public  Task<FacebookUser> Authenticate(string[] permissions = null, bool ignoreCachedToken = false)
        {
            // StartNew yields a Task<Task<FacebookUser>>, and Unwrap turns it into a proxy that
            // ends with the inner task's result or fault. An exception thrown by the wrapped call
            // before it returns its task faults the returned task; it does not throw at this call
            // site. If the wrapped call returns a null task, the proxy ends canceled. Every
            // forwarding method below follows this pattern.
            return _taskFactory.StartNew<Task<FacebookUser>>(() => (_facebook.Authenticate(permissions, ignoreCachedToken))).Unwrap();
        }

        public Task<HashSet<string>> RequestNewPermissions(IEnumerable<string> permissions)
        {
            return _taskFactory.StartNew<Task<HashSet<string>>>(() =>  _facebook.RequestNewPermissions(permissions)).Unwrap();
        }

        public Task ReauthorizeDataAccess()
        {
            return _taskFactory.StartNew<Task>(() => _facebook.ReauthorizeDataAccess()).Unwrap();
        }

        /// <summary>
        /// Runs directly on the calling thread and does not go through the scheduler.
        /// </summary>
        public bool IsDataAccessExpired()
        {
            return _facebook.IsDataAccessExpired();
        }

        /// <summary>
        /// Like IsDataAccessExpired, this runs on the caller's thread. It can therefore take effect
        /// before scheduled calls that were queued earlier but have not yet run.
        /// </summary>
        public void UpdateDataProcessingOptions(DataProcessingOptions options)
        {
            _facebook.UpdateDataProcessingOptions(options);
        }

        public Task Logout()
        {
            return _taskFactory.StartNew<Task>(() => _facebook.Logout()).Unwrap();
        }

        public Task<FacebookUser> GetMe(string[] userFields = null)
        {
            return _taskFactory.StartNew<Task<FacebookUser>>(() => _facebook.GetMe(userFields)).Unwrap();
        }

        public Task<IEnumerable<FacebookFriend>> GetFriends()
        {
            return _taskFactory.StartNew<Task<IEnumerable<FacebookFriend>>>(() => _facebook.GetFriends()).Unwrap();
        }

        public Task<IEnumerable<FacebookFriend>> GetInvitableFriends(IEnumerable<string> excludedIds)
        {
            return _taskFactory.StartNew<Task<IEnumerable<FacebookFriend>>>(() => _facebook.GetInvitableFriends(excludedIds)).Unwrap();
        }

        public Task<IEnumerable<String>> GetCurrentPermissionsAsync()
        {
            return _taskFactory.StartNew<Task<IEnumerable<String>>>(() => _facebook.GetCurrentPermissionsAsync()).Unwrap();
        }

        public Task<bool> PostToWallViaDialog(string userId, string title, string caption, string description, string imageUrl, string objectUrl, string actionLink)
        {
            return _taskFactory.StartNew<Task<bool>>(() => _facebook.PostToWallViaDialog(userId, title, caption, description, imageUrl, objectUrl, actionLink)).Unwrap();
        }

        public Task<String> PostPictureToStaging(Stream imageStream)
        {
            return _taskFactory.StartNew<Task<String>>(() => _facebook.PostPictureToStaging(imageStream)).Unwrap();
        }
        public Task<bool> PostOgViaDialog(string ogAction, Dictionary<string, string> ogStoryParams, string ogObject)
        {
            return _taskFactory.StartNew<Task<bool>>(() => _facebook.PostOgViaDialog(ogAction, ogStoryParams, ogObject)).Unwrap();
        }

        public Task<bool> PostOgViaDialog(string ogAction, string ogUrl, string ogObject)
        {
            return _taskFactory.StartNew<Task<bool>>(() => _facebook.PostOgViaDialog(ogAction, ogUrl, ogObject)).Unwrap();
        }

        public Task<T> PostActivity<T>(string appId, Dictionary<string, string> parameters)
        {
            return _taskFactory.StartNew<Task<T>>(() => _facebook.PostActivity<T>(appId, parameters)).Unwrap();
        }

        public Task<AppRequestResult> SendAppRequest(string title, string message, IEnumerable<string> inviteTokens, string data = null)
        {
            return _taskFactory.StartNew<Task<AppRequestResult>>(() => _facebook.SendAppRequest(title, message, inviteTokens, data)).Unwrap();
        }

        public Task<AppRequestResult> SendAppRequest(string title, string message, AppRequestFilter filter, string data = null)
        {
            return _taskFactory.StartNew<Task<AppRequestResult>>(() => _facebook.SendAppRequest(title, message, filter, data)).Unwrap();
        }

        /// <summary>
        /// Handlers are attached to the wrapped instance itself. They therefore run wherever that
        /// instance raises the event; this class never moves them onto the scheduler. Removing a
        /// handler through the decorator detaches it from the same wrapped instance.
        /// </summary>
        public event Func<Task> DialogOpened
        {
            add
            {
                _facebook.DialogOpened += value;
            }

            remove
            {
                _facebook.DialogOpened -= value;
            }
        }

        public event Func<Task> DialogClosed
        {
            add
            {
                _facebook.DialogClosed += value;
            }

            remove
            {
                _facebook.DialogClosed -= value;
            }
        }

        public Task<bool> HasPermission(string permission)
        {
            return _taskFactory.StartNew<Task<bool>>(() => _facebook.HasPermission(permission)).Unwrap();
        }

        public Task<String> FetchDeferredAppLinkData()
        {
            return _taskFactory.StartNew<Task<String>>(() => _facebook.FetchDeferredAppLinkData()).Unwrap();
        }

        /// <summary>
        /// Queued on the scheduler like the other calls, so it runs in order with queued work only
        /// as far as that scheduler runs tasks in order.
        /// </summary>
        public Task UpdateToken(string accessToken)
        {
            return _taskFactory.StartNew<Task>(() => _facebook.UpdateToken(accessToken)).Unwrap();
        }

        /// <summary>
        /// Forwarded synchronously with the same default valueToSum of 0, so an event logs at once,
        /// even while scheduled calls are still pending.
        /// </summary>
        public void LogEvent(string name, IReadOnlyDictionary<string, string> parameters = null, double valueToSum = 0)
        {
            _facebook.LogEvent(name, parameters, valueToSum);
        }

        /// <summary>
        /// Returns the wrapped instance's value directly on the caller's thread, with no task or
        /// scheduler involved.
        /// </summary>
        public string GetAuthenticatedUserPictureUri(string userId, int width, int height, bool useUserAccessToken = false)
        {
            return _facebook.GetAuthenticatedUserPictureUri(userId, width, height, useUserAccessToken);
        }
    }
}
