/*
 * Decorates an authorized API so that each call first checks whether the cached access token has
 * expired and, if it has, asks the Authenticator to refresh the session before forwarding the
 * call. While the token is valid, the wrapped task is returned directly with no extra work.
 * GetCurrentSession and the event subscriptions are forwarded with no expiry check. A failed
 * refresh becomes the fault of the returned task, and the wrapped call is then never made.
 */
using System;
using System.Threading.Tasks;
using Odnoklassniki.Authentication;
using XLog;
using IOdnoklassnikiAuthorizedApi = Odnoklassniki.Api.IOdnoklassnikiAuthorizedApi;

namespace Odnoklassniki
{
    internal class RefreshSessionOnSessionExpired : IOdnoklassnikiAuthorizedApi
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RefreshSessionOnSessionExpired));
        private readonly IOdnoklassnikiAuthorizedApi _authorizedApi;
        private readonly Authenticator _authenticator;
        private readonly Model.Session.ISessionCache _sessionCache;
        
        public event Func<Task> DialogOpening
        {
            add => _authorizedApi.DialogOpening += value;
            remove => _authorizedApi.DialogOpening -= value;
        }

        public event Func<Task> DialogClosed
        {
            add => _authorizedApi.DialogClosed += value;
            remove => _authorizedApi.DialogClosed -= value;
        }

        public RefreshSessionOnSessionExpired(IOdnoklassnikiAuthorizedApi authorizedApi, Authenticator authenticator, Model.Session.ISessionCache sessionCache)
        {
            _authorizedApi = authorizedApi;
            _sessionCache = sessionCache;
            _authenticator = authenticator;
        }
        
        public Task<Api.Model.IOdnoklassnikiSession> GetCurrentSession()
        {
            return _authorizedApi.GetCurrentSession();
        }

        public Task<Api.Model.User> GetCurrentUser()
        {
            // The expiry check runs synchronously when the method is called, not when the returned
            // task is awaited.
            if (IsSessionExpired() == false) return _authorizedApi.GetCurrentUser();

            // GetResult rethrows a refresh failure inside the continuation, so the returned
            // task carries the refresh exception.
            return RefreshSession().ContinueWith(t => { t.GetAwaiter().GetResult(); return _authorizedApi.GetCurrentUser(); }).Unwrap();
        }

        public Task<Api.Model.Friend[]> GetFriends()
        {
            if (IsSessionExpired() == false) return _authorizedApi.GetFriends();

            // ContinueWith produces a Task<Task<T>>. Unwrap flattens it into a Task<T> that
            // completes when the forwarded call completes.
            return RefreshSession().ContinueWith(t => { t.GetAwaiter().GetResult(); return _authorizedApi.GetFriends(); }).Unwrap();
        }

        public Task<Api.Model.Friend[]> GetInAppFriends()
        {
            if (IsSessionExpired() == false) return _authorizedApi.GetInAppFriends();

            return RefreshSession().ContinueWith(t => { t.GetAwaiter().GetResult(); return _authorizedApi.GetInAppFriends(); }).Unwrap();
        }

        public Task<Api.Model.Friend[]> GetOnlineFriends()
        {
            if (IsSessionExpired() == false) return _authorizedApi.GetOnlineFriends();

            return RefreshSession().ContinueWith(t => { t.GetAwaiter().GetResult(); return _authorizedApi.GetOnlineFriends(); }).Unwrap();
        }

        public Task<Api.Model.IIdentifiedUser[]> InviteFriendsViaDialog()
        {
            if (IsSessionExpired() == false)
                return _authorizedApi.InviteFriendsViaDialog();

            return RefreshSession().ContinueWith(t => { t.GetAwaiter().GetResult(); return _authorizedApi.InviteFriendsViaDialog(); }).Unwrap();
        }

        public Task PostToUserWallViaDialog(Api.Model.Post postConfiguration)
        {
            if (IsSessionExpired() == false)
                return _authorizedApi.PostToUserWallViaDialog(postConfiguration);

            // The lambda captures postConfiguration and passes it on unchanged once the refresh
            // completes.
            return RefreshSession().ContinueWith(t => { t.GetAwaiter().GetResult(); return _authorizedApi.PostToUserWallViaDialog(postConfiguration); }).Unwrap();
        }

        private bool IsSessionExpired()
        {
            // The session is read from the cache on every call rather than held here, so each call
            // checks the token that is current at that moment.
            if (_sessionCache.Session.AccessToken.IsExpired)
            {
                Log.Info("User session is expired.");
                return true;
            }

            return false;
        }

        private Task RefreshSession()
        {
            Log.Info("Refreshing user session.");
            // The session passed for refresh is the one currently in the cache, and the returned
            // task completes when the Authenticator finishes.
            return _authenticator.RefreshSession(_sessionCache.Session);
        }
    }
}
