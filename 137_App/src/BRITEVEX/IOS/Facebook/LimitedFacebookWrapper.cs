/*
 * Adapts an ILimitedFacebook to IFacebook by forwarding every member to it. Properties are read
 * from the wrapped client on each access. The two dialog events add and remove handlers directly
 * on the wrapped client's events, so the client, not the wrapper, holds the subscribers.
 * GetAuthenticatedUserPictureUri is the only member that alters an argument before forwarding: the
 * caller's token flag is combined with the one given at construction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Facebook.Common;
using Facebook.Common.Model;

namespace BRITEVEX.IOS.Facebook
{
    /// <summary>
    /// The limited-login Facebook client as an IFacebook (055's FacebookWithIdfaWrapper picks it when the player has
    /// not consented to tracking). Its calls go to the limited client as they are; a limited login gives no user access
    /// token, so a picture address is asked with the user's token only when useUserAccessToken allows it.
    /// </summary>
    public class LimitedFacebookWrapper : IFacebook
    {
        private readonly ILimitedFacebook _facebook;
        /// <summary>
        /// Set once at construction; it acts as a gate on the per-call flag of
        /// GetAuthenticatedUserPictureUri.
        /// </summary>
        private readonly bool _useUserAccessToken;

        public LimitedFacebookWrapper(ILimitedFacebook facebook, bool useUserAccessToken)
        {
            _facebook = facebook;
            _useUserAccessToken = useUserAccessToken;
        }

        /// <summary>
        /// Read through on each access, so values such as TokenExpirationTime follow later changes
        /// in the wrapped client.
        /// </summary>
        public string[] GrantedPermissions => _facebook.GrantedPermissions;

        public string Api => _facebook.Api;

        public DateTime TokenExpirationTime => _facebook.TokenExpirationTime;

        /// <summary>
        /// Because add and remove forward to the client, a handler added through the wrapper can be
        /// removed either through it or directly on the client.
        /// </summary>
        public event Func<Task> DialogOpened
        {
            add => _facebook.DialogOpened += value;
            remove => _facebook.DialogOpened -= value;
        }

        public event Func<Task> DialogClosed
        {
            add => _facebook.DialogClosed += value;
            remove => _facebook.DialogClosed -= value;
        }

        /// <summary>
        /// The default argument values declared here apply only when calling through this class's
        /// type. Calls made through IFacebook use the interface's declared defaults, since defaults
        /// are fixed at compile time by the static type.
        /// </summary>
        public Task<FacebookUser> Authenticate(string[] permissions = null, bool ignoreCachedToken = false) => _facebook.Authenticate(permissions, ignoreCachedToken);

        public Task<HashSet<string>> RequestNewPermissions(IEnumerable<string> permissions) => _facebook.RequestNewPermissions(permissions);

        public Task ReauthorizeDataAccess() => _facebook.ReauthorizeDataAccess();

        public bool IsDataAccessExpired() => _facebook.IsDataAccessExpired();

        public void UpdateDataProcessingOptions(DataProcessingOptions options) => _facebook.UpdateDataProcessingOptions(options);

        public Task Logout() => _facebook.Logout();

        public Task<bool> HasPermission(string permission) => _facebook.HasPermission(permission);

        public Task<FacebookUser> GetMe(string[] userFields = null) => _facebook.GetMe(userFields);

        public Task<IEnumerable<FacebookFriend>> GetFriends() => _facebook.GetFriends();

        public Task<IEnumerable<FacebookFriend>> GetInvitableFriends(IEnumerable<string> excludedIds) => _facebook.GetInvitableFriends(excludedIds);

        public Task<IEnumerable<string>> GetCurrentPermissionsAsync() => _facebook.GetCurrentPermissionsAsync();

        public Task<bool> PostToWallViaDialog(string userId, string title, string caption, string description, string imageUrl, string objectUrl, string actionLink) =>
            _facebook.PostToWallViaDialog(userId, title, caption, description, imageUrl, objectUrl, actionLink);

        public Task<string> PostPictureToStaging(Stream imageStream) => _facebook.PostPictureToStaging(imageStream);

        public Task<bool> PostOgViaDialog(string ogAction, Dictionary<string, string> ogStoryParams, string ogObject) => _facebook.PostOgViaDialog(ogAction, ogStoryParams, ogObject);

        public Task<bool> PostOgViaDialog(string ogAction, string ogUrl, string ogObject) => _facebook.PostOgViaDialog(ogAction, ogUrl, ogObject);

        public Task<T> PostActivity<T>(string appId, Dictionary<string, string> parameters) => _facebook.PostActivity<T>(appId, parameters);

        public Task<AppRequestResult> SendAppRequest(string title, string message, IEnumerable<string> inviteTokens, string data = null) =>
            _facebook.SendAppRequest(title, message, inviteTokens, data);

        public Task<AppRequestResult> SendAppRequest(string title, string message, AppRequestFilter filter, string data = null) =>
            _facebook.SendAppRequest(title, message, filter, data);

        public Task<string> FetchDeferredAppLinkData() => _facebook.FetchDeferredAppLinkData();

        public Task UpdateToken(string accessToken) => _facebook.UpdateToken(accessToken);

        public void LogEvent(string name, IReadOnlyDictionary<string, string> parameters = null, double valueToSum = 0.0) => _facebook.LogEvent(name, parameters, valueToSum);

        /// <summary>
        /// Both flags must be true. For example, a wrapper built with false still passes false when
        /// a caller asks for true, while a wrapper built with true passes the caller's value as
        /// given.
        /// </summary>
        public string GetAuthenticatedUserPictureUri(string userId, int width, int height, bool useUserAccessToken = false) =>
            _facebook.GetAuthenticatedUserPictureUri(userId, width, height, _useUserAccessToken && useUserAccessToken);
    }
}
