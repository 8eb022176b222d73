/*
 * Client facade for the remote REST API. Each data call checks the cached session, builds a signed
 * URL through UrlResolver, fetches and deserializes the reply through RestClient, and maps the
 * DTOs to public models. The session lives in one field: Authenticate and RefreshSession set it
 * and Logout clears it, so one of the first two must complete before any data call. Browser steps
 * (authentication and the friend invite) run inside OpenDialog, which fires NativeDialogOpened
 * before the step and NativeDialogClosed after it, even when the step fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Browser.Ng;
using MailRu.Browser;
using MailRu.Dto;
using MailRu.Dto.Extensions;
using MailRu.Model;
using MailRu.Model.Extensions;
using MailRu.Url;
using XLog;

namespace MailRu
{
    public class RestMailRu : IMailRu
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RestMailRu));

        /// <summary>
        /// Used when Authenticate receives null: all six permissions, so the scope asks for every
        /// one of them.
        /// </summary>
        private static readonly Permission[] DefaultPermission = new[]
        {
            Permission.Photos, Permission.Guestbook, Permission.Events, Permission.Messages, Permission.Stream, Permission.Widget
        };

        private readonly IBrowserPlatformServices _browserPlatformServices;
        private readonly IMailRuSettings _settings;
        private readonly UrlResolver _urlResolver;
        private readonly Authenticator _authenticator;
        private readonly RestClient _restClient;
        /// <summary>
        /// Cached session. It is null until Authenticate or RefreshSession completes and null again
        /// after Logout; each data call reads the token and user id from it.
        /// </summary>
        private Session _session;

        /// <summary>
        /// Public constructor: chains to the base constructor for settings and platform services,
        /// then builds its own resolver, REST client and authenticator.
        /// </summary>
        public RestMailRu(
            IMailRuSettings settings,
            IBrowserPlatformServices browserPlatformServices,
            Func<HttpClient> getHttpClient,
            ISessionStorage<Session> sessionStorage)
            : this(settings, browserPlatformServices)
        {
            _urlResolver = new UrlResolver(settings);
            _restClient = new RestClient(getHttpClient);
            // The authenticator gets the same resolver and REST client that this class uses, plus
            // the session storage.
            _authenticator = new Authenticator(_urlResolver, _restClient, browserPlatformServices, settings, sessionStorage);
        }

        /// <summary>
        /// The dialog events are field initializers, so every constructor path has them, including
        /// the internal ones.
        /// </summary>
        private readonly AsyncEvent _dialogOpened = new AsyncEvent();
        private readonly AsyncEvent _dialogClosed = new AsyncEvent();

        /// <summary>
        /// Sets only settings and platform services; the other constructors chain to it and then
        /// fill the remaining readonly fields.
        /// </summary>
        internal RestMailRu(IMailRuSettings settings, IBrowserPlatformServices browserPlatformServices)
        {
            _settings = settings;
            _browserPlatformServices = browserPlatformServices;
        }

        /// <summary>
        /// Takes a ready-made resolver, client and authenticator instead of building them.
        /// </summary>
        internal RestMailRu(IMailRuSettings settings, IBrowserPlatformServices browserPlatformServices, UrlResolver urlResolver, RestClient restClient, Authenticator authenticator) : this(settings, browserPlatformServices)
        {
            _urlResolver = urlResolver;
            _restClient = restClient;
            _authenticator = authenticator;
        }

        /// <summary>
        /// Runs the authenticator's flow inside OpenDialog so that the dialog events bracket it,
        /// then caches and returns the new session. If the flow throws, the previous session stays
        /// cached.
        /// </summary>
        public async Task<Session> Authenticate(Permission[] permissions = null)
        {
            Log.Info($"Authenticate {permissions}");
            _session = await OpenDialog(() => _authenticator.Authenticate(permissions ?? DefaultPermission));
            return _session;
        }

        /// <summary>
        /// Replaces the cached session with the authenticator's refreshed one without opening a
        /// dialog; if refreshing throws, the old session stays.
        /// </summary>
        public async Task<Session> RefreshSession()
        {
            _session = await _authenticator.RefreshSession();
            return _session;
        }

        public Session CurrentSession => _session;

        /// <summary>
        /// Clears the cached session before the authenticator's logout starts, so data calls fail
        /// with MailRuUnAuthorizedException even while that task is still running or after it
        /// fails.
        /// </summary>
        public Task Logout()
        {
            Log.Info("Logout");
            _session = null;
            return _authenticator.Logout();
        }

        public async Task<User> GetCurrentUser()
        {
            Log.Info("GetCurrentUser");
            // With no session this throws MailRuUnAuthorizedException, and near expiry
            // MailRuSessionExpiredException, before any request is made.
            _session.CheckSession();
            // The reply is a list and only its first element is read, so an empty list throws
            // ArgumentOutOfRangeException.
            var userResult = (await _restClient.GetRequestAsObject<List<UserInfoDto>>(_urlResolver.GetCurrentUserInfoUrl(_session.AccessToken.Value, _session.UserId)))[0];
            return userResult.ToUser();
        }

        public async Task<string> PostToWall(string message, string title = null, string userText = null, string imageUrl = null, string linkOne = null, string linkOneText = null, string linkTwo = null, string linkTwoText = null)
        {
            Log.Info("PostToWall " + message);
            // Posting to the guestbook needs the Guestbook permission in the cached session's
            // list; the server is not asked first.
            _session.CheckSessionAndPermission(Permission.Guestbook);
            var postResult = await _restClient.GetRequestAsObject<PostToWallDto>(_urlResolver.GetPostToWallUrl(_session.AccessToken.Value, _session.UserId, message, title, userText, imageUrl, linkOne, linkOneText, linkTwo, linkTwoText));
            return postResult.post;
        }

        public async Task<bool> InviteFriend()
        {
            Log.Info($"InviteFriend");
            _session.CheckSession();
            // The controller is disposed after the dialog task finishes, which is also after
            // OpenDialog has fired the closed event.
            using (var controller = new InviteFriendDialogController(_browserPlatformServices))
            {
                return await OpenDialog(() => controller.Show(_urlResolver.GetInviteFriendsUrl(_session.AccessToken.Value, _session.UserId)));
            }
        }

        public async Task<IReadOnlyCollection<string>> GetFriendsIds()
        {
            Log.Info($"GetFriendsIds");
            _session.CheckSession();
            // Offset is fixed at 0, and OnlyId asks the friends method for identifiers instead of
            // full records.
            var friendsIdsResult = await _restClient.GetRequestAsObject<List<string>>(_urlResolver.GetFriendsUrl(_session.AccessToken.Value, _session.UserId, 0, FriendsExt.OnlyId));
            return friendsIdsResult;
        }

        public async Task<IReadOnlyCollection<User>> GetFriends()
        {
            Log.Info($"GetFriends");
            _session.CheckSession();
            // Same friends method with Object, so the reply holds full user records that are
            // mapped through ToUser.
            var result = await _restClient.GetRequestAsObject<List<UserInfoDto>>(_urlResolver.GetFriendsUrl(_session.AccessToken.Value, _session.UserId, 0, FriendsExt.Object));
            return result.Select(dto => dto.ToUser()).ToArray();
        }

        public async Task<IReadOnlyCollection<string>> GetInAppFriendsIds()
        {
            Log.Info($"GetInAppFriendsIds");
            _session.CheckSession();
            // App-user friends, identifiers only; the next method asks the same method for full
            // records.
            return await _restClient.GetRequestAsObject<List<string>>(_urlResolver.GetInAppFriendsUrl(_session.AccessToken.Value, _session.UserId, FriendsExt.OnlyId));
        }

        public async Task<IReadOnlyCollection<User>> GetInAppFriends()
        {
            Log.Info($"GetInAppFriends");
            _session.CheckSession();
            var response = await _restClient.GetRequestAsObject<List<UserInfoDto>>(_urlResolver.GetInAppFriendsUrl(_session.AccessToken.Value, _session.UserId, FriendsExt.Object));
            return response.Select(dto => dto.ToUser()).ToArray();
        }

        public async Task<IReadOnlyCollection<string>> GetOnlineFriendsIds()
        {
            Log.Info($"GetOnlineFriendsIds");
            _session.CheckSession();
            // Online friends, identifiers only; GetOnlineFriends asks the same method for full
            // records.
            return await _restClient.GetRequestAsObject<List<string>>(_urlResolver.GetOnlineFriendsUrl(_session.AccessToken.Value, _session.UserId, FriendsExt.OnlyId));
        }

        public async Task<IReadOnlyCollection<User>> GetOnlineFriends()
        {
            Log.Info("GetOnlineFriends");
            _session.CheckSession();
            var response = await _restClient.GetRequestAsObject<List<UserInfoDto>>(_urlResolver.GetOnlineFriendsUrl(_session.AccessToken.Value, _session.UserId, FriendsExt.Object));
            return response.Select(dto => dto.ToUser()).ToArray();
        }

        public async Task<bool> CheckPermission(Permission permission)
        {
            Log.Info("CheckPermission " + permission);
            _session.CheckSession();
            // Asks the server rather than the cached permission list; IsPermission then interprets
            // the reply for the requested permission.
            return ((await _restClient.GetRequestAsObject<CheckPermissionDto>(_urlResolver.GetAppPermissionUrl(_session.AccessToken.Value, _session.UserId, permission)))).IsPermission(permission);
        }

        public async Task<string> ShareLink(string url, string title = null, string message = null, string imageUrl = null, string userText = null)
        {
            Log.Info("ShareLink " + url);
            // Sharing a link needs the Stream permission in the cached session; the method returns
            // the history_id from the reply.
            _session.CheckSessionAndPermission(Permission.Stream);
            var shareLinkDto = await _restClient.GetRequestAsObject<ShareLinkDto>(_urlResolver.GetShareLinkUrl(_session.AccessToken.Value, _session.UserId, url, title, message, imageUrl, userText));
            return shareLinkDto.history_id;
        }

        public async Task<IReadOnlyCollection<User>> GetFriendInfo(params string[] ids)
        {
            Log.Info($"GetFriendInfo {ids}");
            _session.CheckSession();
            // The ids are joined into one uids parameter, so all the requested users come back in
            // a single reply; an empty array sends an empty uids value.
            var response = await _restClient.GetRequestAsObject<List<UserInfoDto>>(_urlResolver.GetFriendInfo(_session.AccessToken.Value, _session.UserId, ids));
            return response.Select(dto => dto.ToUser()).ToArray();
        }

        /// <summary>
        /// The event accessors forward handlers to AsyncEvent, so subscribers are Func&lt;Task&gt;
        /// callbacks that OpenDialog awaits.
        /// </summary>
        public event Func<Task> NativeDialogOpened
        {
            add { _dialogOpened.Fired += value; }
            remove { _dialogOpened.Fired -= value; }
        }

        public event Func<Task> NativeDialogClosed
        {
            add { _dialogClosed.Fired += value; }
            remove { _dialogClosed.Fired -= value; }
        }

        /// <summary>
        /// Fires the opened event, awaits the wrapped operation, then fires the closed event in
        /// finally. The closed event therefore follows even when the operation or an opened handler
        /// throws.
        /// </summary>
        private async Task<T> OpenDialog<T>(Func<Task<T>> func)
        {
            try
            {
                Log.Info("Dialog Opened");
                await _dialogOpened.Fire();
                return await func();
            }
            finally
            {
                Log.Info("Dialog Closed");
                await _dialogClosed.Fire();
            }
        }
    }
}
