/*
 * Routes every IFacebook call to one of two clients, a full one or a limited one adapted to
 * IFacebook, depending on the IDFA service state and a stored flag that records which client the
 * last login used. GetFacebookInstance makes this choice again on every property read, method call
 * and event subscription, so a change in IDFA status or in the flag switches clients between
 * calls. Authenticate is the only member that writes the flag, which steers the choice for later
 * calls and later sessions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Facebook.Common;
using Facebook.Common.Model;
using BRITEVEX.Idfa.Model;
using BRITEVEX.Idfa.Service;
using BRITEVEX.Idfa.Settings;

namespace BRITEVEX.IOS.Facebook
{
    public class FacebookWithIdfaWrapper : IFacebook
    {
        /// <summary>
        /// The full client, used whenever the selection rules in GetFacebookInstance do not call
        /// for the limited one.
        /// </summary>
        private readonly IFacebook _facebook;
        /// <summary>
        /// The limited client after wrapping; Authenticate recognises it by reference, so it must
        /// remain this same wrapper instance for the object's lifetime.
        /// </summary>
        private readonly IFacebook _limitedFacebook;
        private readonly IIdfaService _idfaService;
        private readonly IIdfaApplicationSettings _idfaApplicationSettings;

        public FacebookWithIdfaWrapper(IFacebook facebook, ILimitedFacebook limitedFacebook, IIdfaService idfaService, IIdfaApplicationSettings idfaApplicationSettings)
        {
            _facebook = facebook;
            // The wrapper lets the limited client be stored and called as IFacebook, which every
            // forwarding member below relies on.
            _limitedFacebook = new LimitedFacebookWrapper(limitedFacebook, false);
            _idfaService = idfaService;
            _idfaApplicationSettings = idfaApplicationSettings;
        }

        /// <summary>
        /// Picks the limited client only when the IDFA request is enabled and either the status is
        /// not Confirmed or the previous login used the limited flow and ignorePrevLoginFlow is
        /// false. For example, with the request enabled, status Confirmed and the stored flag true,
        /// the limited client is returned; the same state with ignorePrevLoginFlow true returns the
        /// full client. With the request disabled the full client is always returned. A flag that
        /// has no value counts as false.
        /// </summary>
        private IFacebook GetFacebookInstance(bool ignorePrevLoginFlow = false)
        {
            if (_idfaService.IdfaRequestEnabled && (_idfaService.Status != IdfaStatus.Confirmed || (!ignorePrevLoginFlow && _idfaApplicationSettings.LoginedViaLimitedFlow.HasValue && _idfaApplicationSettings.LoginedViaLimitedFlow.Value)))
            {
                return _limitedFacebook;
            }

            return _facebook;
        }

        /// <summary>
        /// This member and every one below forward to the client chosen at the moment of the call,
        /// so two reads may reach different clients if IDFA status changes between them.
        /// </summary>
        public string[] GrantedPermissions => GetFacebookInstance().GrantedPermissions;

        public string Api => GetFacebookInstance().Api;

        public DateTime TokenExpirationTime => GetFacebookInstance().TokenExpirationTime;

        /// <summary>
        /// Handlers go to whichever client is current at subscribe time and are removed from both,
        /// so a change of the chosen client before removal leaves no subscription behind.
        /// </summary>
        public event Func<Task> DialogOpened
        {
            add => GetFacebookInstance().DialogOpened += value;
            remove { _facebook.DialogOpened -= value; _limitedFacebook.DialogOpened -= value; }
        }

        public event Func<Task> DialogClosed
        {
            add => GetFacebookInstance().DialogClosed += value;
            remove { _facebook.DialogClosed -= value; _limitedFacebook.DialogClosed -= value; }
        }

        public async Task<FacebookUser> Authenticate(string[] permissions = null, bool ignoreCachedToken = false)
        {
            // ignoreCachedToken also serves as ignorePrevLoginFlow, so a forced fresh login with
            // status Confirmed goes to the full client even when the stored flag says the limited
            // flow was used last time.
            var facebookInstance = GetFacebookInstance(ignoreCachedToken);
            var result = await facebookInstance.Authenticate(permissions, ignoreCachedToken);
            if (_idfaService.IdfaRequestEnabled)
            {
                // Stores which client this login went through, so later calls keep using it until
                // a forced login or a status change chooses otherwise. When the request is
                // disabled the flag is left as it was.
                _idfaApplicationSettings.LoginedViaLimitedFlow.Value = ReferenceEquals(facebookInstance, _limitedFacebook);
            }

            return result;
        }

        public Task<string> FetchDeferredAppLinkData()
        {
            return GetFacebookInstance().FetchDeferredAppLinkData();
        }

        public string GetAuthenticatedUserPictureUri(string userId, int width, int height, bool useUserAccessToken = false)
        {
            return GetFacebookInstance().GetAuthenticatedUserPictureUri(userId, width, height, useUserAccessToken);
        }

        public Task<IEnumerable<string>> GetCurrentPermissionsAsync()
        {
            return GetFacebookInstance().GetCurrentPermissionsAsync();
        }

        public Task<IEnumerable<FacebookFriend>> GetFriends()
        {
            return GetFacebookInstance().GetFriends();
        }

        public Task<IEnumerable<FacebookFriend>> GetInvitableFriends(IEnumerable<string> excludedIds)
        {
            return GetFacebookInstance().GetInvitableFriends(excludedIds);
        }

        public Task<FacebookUser> GetMe(string[] userFields = null)
        {
            return GetFacebookInstance().GetMe(userFields);
        }

        public Task<bool> HasPermission(string permission)
        {
            return GetFacebookInstance().HasPermission(permission);
        }

        public bool IsDataAccessExpired()
        {
            return GetFacebookInstance().IsDataAccessExpired();
        }

        public void LogEvent(string name, IReadOnlyDictionary<string, string> parameters = null, double valueToSum = 0)
        {
            GetFacebookInstance().LogEvent(name, parameters, valueToSum);
        }

        /// <summary>
        /// Logout reaches only the currently chosen client, so a session opened on the other client
        /// is not logged out by this call.
        /// </summary>
        public Task Logout()
        {
            return GetFacebookInstance().Logout();
        }

        public Task<T> PostActivity<T>(string appId, Dictionary<string, string> parameters)
        {
            return GetFacebookInstance().PostActivity<T>(appId, parameters);
        }

        public Task<bool> PostOgViaDialog(string ogAction, Dictionary<string, string> ogStoryParams, string ogObject)
        {
            return GetFacebookInstance().PostOgViaDialog(ogAction, ogStoryParams, ogObject);
        }

        public Task<bool> PostOgViaDialog(string ogAction, string ogUrl, string ogObject)
        {
            return GetFacebookInstance().PostOgViaDialog(ogAction, ogUrl, ogObject);
        }

        public Task<string> PostPictureToStaging(Stream imageStream)
        {
            return GetFacebookInstance().PostPictureToStaging(imageStream);
        }

        public Task<bool> PostToWallViaDialog(string userId, string title, string caption, string description, string imageUrl, string objectUrl, string actionLink)
        {
            return GetFacebookInstance().PostToWallViaDialog(userId, title, caption, description, imageUrl, objectUrl, actionLink);
        }

        public Task ReauthorizeDataAccess()
        {
            return GetFacebookInstance().ReauthorizeDataAccess();
        }

        public Task<HashSet<string>> RequestNewPermissions(IEnumerable<string> permissions)
        {
            return GetFacebookInstance().RequestNewPermissions(permissions);
        }

        public Task<AppRequestResult> SendAppRequest(string title, string message, IEnumerable<string> inviteTokens, string data = null)
        {
            return GetFacebookInstance().SendAppRequest(title, message, inviteTokens, data);
        }

        public Task<AppRequestResult> SendAppRequest(string title, string message, AppRequestFilter filter, string data = null)
        {
            return GetFacebookInstance().SendAppRequest(title, message, filter, data);
        }

        public void UpdateDataProcessingOptions(DataProcessingOptions options)
        {
            GetFacebookInstance().UpdateDataProcessingOptions(options);
        }

        public Task UpdateToken(string accessToken)
        {
            return GetFacebookInstance().UpdateToken(accessToken);
        }
    }
}
