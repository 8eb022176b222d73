/*
 * Wraps the native Android Facebook SDK behind the IFacebook interface: login and permission
 * requests, Graph calls delegated to IFacebookApi, share, open-graph and game-request dialogs,
 * deferred app links and app-event logging. Each interactive operation goes through OpenDialog,
 * which raises DialogOpened and DialogClosed around a task built by AsyncUtil.Asynchronize from a
 * callback the SDK completes. Activity results reach the SDK through the lifecycle subscription
 * made in the constructor, which hands them to the shared callback manager. Permissions seen after
 * login, reauthorization or GetMe are cached in _currentPermissions, while session checks always
 * read the SDK's current access token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.Content;
using Android.OS;
using Android.Runtime;

using Facebook.Common;
using Facebook.Common.Exceptions;
using Facebook.Common.Model;
using Facebook.Common.Extensions;
using Facebook.XA.Callbacks;
using Facebook.XA.Extensions;

using Java.Lang;

using XLog;

using Boolean = System.Boolean;
using Object = Java.Lang.Object;

namespace Facebook.XA
{
    public class AndroidFacebook : IFacebook
    {
        /// <summary>
        /// Used both as the launching activity for dialogs and as the source of the application
        /// context for app links and app events.
        /// </summary>
        Android.App.Activity _activity;
        IActivityLifecycle _lifecycle;
        AndroidFacebookSettings _settings;
        IFacebookApi _facebookApi;
        IAppEvents _appEvents;
        /// <summary>
        /// Native login behavior resolved once in the constructor and applied before every login
        /// dialog.
        /// </summary>
        Com.Facebook.Login.LoginBehavior _loginBehavior;
        /// <summary>
        /// Shared by every dialog so that OnActivityResult can route any result back to whichever
        /// callback was registered last.
        /// </summary>
        Com.Facebook.ICallbackManager _callbackManager;

        /// <summary>
        /// Cached granted permissions; null means none have been recorded yet or the user logged
        /// out, and GrantedPermissions turns that into an empty array.
        /// </summary>
        string[] _currentPermissions = null;
        
        readonly AsyncEvent _dialogOpened = new AsyncEvent();
        readonly AsyncEvent _dialogClosed = new AsyncEvent();

        /// <summary>
        /// Callback of the share dialog in progress, kept so OnActivityResult can report a cancel
        /// the SDK did not deliver; it is cleared after every activity result.
        /// </summary>
        FacebookCallback<Com.Facebook.Share.SharerResult> _activeSharerCallback;

        static readonly global::XLog.Logger Log = LogManager.Default.GetLogger("AndroidFacebook");

        public AndroidFacebook(Android.App.Activity activity, IActivityLifecycle lifecycle, AndroidFacebookSettings settings, IFacebookApi facebookApi, IAppEvents appEvents)
        {
            Log.Info("Creating");

            // The SDK globals below require initialization first, so construction fails fast
            // instead of failing in the first SDK call.
            if (!Com.Facebook.FacebookSdk.IsInitialized)
            {
                throw new FacebookException("You should call AndroidFacebook.Initialize before");
            }

            _activity = activity;
            _lifecycle = lifecycle;
            _settings = settings;
            _facebookApi = facebookApi;
            _appEvents = appEvents;

            Log.Info("AndroidFacebook has ApiVersion = " + settings.ApiVersion);

            // The settings enum name, upper-cased, must match a Java LoginBehavior constant name
            // exactly, otherwise Java's valueOf throws.
            _loginBehavior = Com.Facebook.Login.LoginBehavior.ValueOf(_settings.LoginBehavior.ToString().ToUpper());

            // These SDK settings are process-wide, so each new instance overwrites what an earlier
            // one set.
            Com.Facebook.FacebookSdk.GraphApiVersion = _settings.ApiVersion;
            Com.Facebook.FacebookSdk.IsDebugEnabled = true;

            SetDataProcessingOptions(_settings.DataProcessingOptions);

            if (_settings.EnableNativeLogs)
            {
                Com.Facebook.FacebookSdk.AddLoggingBehavior(Com.Facebook.LoggingBehavior.AppEvents);
                Com.Facebook.FacebookSdk.AddLoggingBehavior(Com.Facebook.LoggingBehavior.Cache);
                Com.Facebook.FacebookSdk.AddLoggingBehavior(Com.Facebook.LoggingBehavior.DeveloperErrors);
                Com.Facebook.FacebookSdk.AddLoggingBehavior(Com.Facebook.LoggingBehavior.GraphApiDebugInfo);
                Com.Facebook.FacebookSdk.AddLoggingBehavior(Com.Facebook.LoggingBehavior.GraphApiDebugWarning);
                Com.Facebook.FacebookSdk.AddLoggingBehavior(Com.Facebook.LoggingBehavior.IncludeRawResponses);
                Com.Facebook.FacebookSdk.AddLoggingBehavior(Com.Facebook.LoggingBehavior.Requests);
            }

            // The callback manager is created before subscribing, so an activity result arriving
            // right after construction always finds a manager.
            _callbackManager = Com.Facebook.CallbackManagerFactory.Create();
            
            SubscribeToLifecycleEvents();
        }

        /// <summary>
        /// Uses the country and state overload only when both values are present; if just one of
        /// them is set, both are dropped and only the option names are passed.
        /// </summary>
        static void SetDataProcessingOptions(DataProcessingOptions options)
        {
            if(options.Country.HasValue && options.State.HasValue)
            {
                Com.Facebook.FacebookSdk.SetDataProcessingOptions(options.Options, options.Country.Value, options.State.Value);
            }
            else
            {
                Com.Facebook.FacebookSdk.SetDataProcessingOptions(options.Options);
            }
        }

        [Obsolete("This type of initialization is deprecated by facebook. Should not be used in Release builds. Cause known crash on old androids. Please use com.facebook.sdk.ApplicationId attribute instead")]
        public static void Initialize(Context context, string appId)
        {
            // The callback only logs, so completion of SDK initialization is not awaited here.
            var instanceCallback = new InitializeCallback(() => Log.Info("Facebook SDK Initialized"));

            // The application id must be set before SdkInitialize, which reads it.
            Com.Facebook.FacebookSdk.ApplicationId = appId;
            Com.Facebook.FacebookSdk.SdkInitialize(context, instanceCallback);

            Com.Facebook.FacebookSdk.AutoLogAppEventsEnabled = true;
        }

        /// <summary>
        /// Only detaches the lifecycle handlers; the SDK session and token are left as they are, so
        /// a new instance still sees the logged-in user.
        /// </summary>
        public void Dispose()
        {
            Log.Info("Disposing");

            UnsubscribeFromLifecycleEvents();
        }

        public string[] GrantedPermissions => _currentPermissions ?? new string[0];

        public string Api => _settings.ApiVersion;

        /// <exception cref="FacebookUnauthorizedCallException" />
        public DateTime TokenExpirationTime
        {
            // Throws FacebookUnauthorizedCallException when there is no token or it has expired,
            // before the expiry is read.
            get
            {
                CheckSessionAndPermission();

                return Com.Facebook.AccessToken.CurrentAccessToken.Expires.ToDateTime();
            }
        }

        /// <summary>
        /// Answers from the cached permission list, not from the server, so it reflects the last
        /// login, reauthorization or GetMe.
        /// </summary>
        public Task<bool> HasPermission(string permission)
        {
            CheckSessionAndPermission();

            return Task.FromResult(GrantedPermissions.Contains(permission));
        }
        
        /// <summary>
        /// Logs in, or reuses a valid cached token, then returns the profile from GetMe, which also
        /// refreshes the cached permissions from the server.
        /// </summary>
        public async Task<FacebookUser> Authenticate(string[] permissions = null, bool ignoreCachedToken = false)
        {
			if (permissions == null || permissions.Length == 0)
			{
				// With no permissions requested, login still asks for the public profile so a
				// token can be obtained.
				permissions = new [] { FacebookPermissions.PublicProfile };
			}

            var readPermissions = Permissions.GetRead(permissions);
            var writePermissions = Permissions.GetWrite(permissions);

            Log.Info($"Authenticate with permissions read = [{string.Join(", ", readPermissions)}], write = [{string.Join(", ", writePermissions)}]");

            var token = Com.Facebook.AccessToken.CurrentAccessToken;

            //Becauz there in no way to check is cached access token has right permissions
            //In most cases we should ignore cached token and do new request
            if (token != null && !token.IsExpired && !ignoreCachedToken)
            {
                Log.Info($"Access token exists. GrantedPermissions = [{string.Join(", ", token.Permissions)}], DeclinedPermissions = [{string.Join(", ", token.DeclinedPermissions)}]");
                _currentPermissions = token.Permissions.ToArray();
                _appEvents.UpdateLogger(token.Token);
            }
            else
            {
                // The first dialog asks only for read permissions; write permissions need a
                // separate publish login below. A cancel here propagates to the caller.
                var loginResult = await OpenDialog(() => AsyncUtil.Asynchronize(new FacebookCallback<Com.Facebook.Login.LoginResult>(), clb =>
                {
                    Com.Facebook.Login.LoginManager.Instance.RegisterCallback(_callbackManager, clb);
                    Com.Facebook.Login.LoginManager.Instance.SetLoginBehavior(_loginBehavior).LogInWithReadPermissions(_activity, readPermissions);
                }));

                _currentPermissions = loginResult.AccessToken.Permissions.ToArray();

                Log.Info($"Logined successfully. GrantedPermissions = [{string.Join(", ", loginResult.AccessToken.Permissions)}], DeclinedPermissions = [{string.Join(", ", loginResult.AccessToken.DeclinedPermissions)}], RecentlyGrantedPermissions = [{string.Join(", ", loginResult.RecentlyGrantedPermissions)}], RecentlyDeniedPermissions = [{string.Join(", ", loginResult.RecentlyDeniedPermissions)}]");

                // Requests write permissions only when some were neither granted nor declined. For
                // write = [a, b] with a granted and nothing declined, the intersection has 1 item,
                // less than 2, so a dialog opens; if b had been declined, the count is 2 and none
                // opens.
                if (writePermissions.Any() && loginResult.AccessToken.DeclinedPermissions.Concat(_currentPermissions).Intersect(writePermissions).Count() < writePermissions.Length)
                {
                    Log.Info($"Requesting new write permissions [{string.Join(", ", writePermissions)}]");
                    try
                    {
                        // Cancelling the write request is swallowed so authentication still
                        // completes with the read permissions obtained.
                        await RequestNewPermissions(writePermissions);
                    }
                    catch (FacebookUserCancelledException)
                    {
                        //write permission request was canceled
                    }
                }

                _appEvents.UpdateLogger(loginResult.AccessToken.Token);
            }

            return await GetMe();
        }

        /// <summary>
        /// Opens a read dialog and then a publish dialog, each only if that kind was requested;
        /// cancelling the read dialog rethrows, so the write dialog is never shown.
        /// </summary>
        public async Task<HashSet<string>> RequestNewPermissions(IEnumerable<string> permissions)
        {
            var permissionsArray = permissions.ToArray();
            
            var readPermissions = Permissions.GetRead(permissionsArray);
            var writePermissions = Permissions.GetWrite(permissionsArray);

            if (readPermissions.Length > 0)
            {
                try
                {
                    var loginResult = await OpenDialog(() => AsyncUtil.Asynchronize(new FacebookCallback<Com.Facebook.Login.LoginResult>(), clb =>
                    {
                        Com.Facebook.Login.LoginManager.Instance.RegisterCallback(_callbackManager, clb);
                        Com.Facebook.Login.LoginManager.Instance.SetLoginBehavior(_loginBehavior).LogInWithReadPermissions(_activity, readPermissions);
                    }));

                    _currentPermissions = loginResult.AccessToken.Permissions.ToArray();
                }
                catch (FacebookUserCancelledException e)
                {
                    Log.Info("Read permission request canceled.", e);

                    throw;
                }
            }

            if (writePermissions.Length > 0)
            {
                try
                {
                    var loginResult = await OpenDialog(() => AsyncUtil.Asynchronize(new FacebookCallback<Com.Facebook.Login.LoginResult>(), clb =>
                    {
                        Com.Facebook.Login.LoginManager.Instance.RegisterCallback(_callbackManager, clb);
                        Com.Facebook.Login.LoginManager.Instance.SetLoginBehavior(_loginBehavior).LogInWithPublishPermissions(_activity, writePermissions);
                    }));

                    _currentPermissions = loginResult.AccessToken.Permissions.ToArray();
                }
                catch (FacebookUserCancelledException e)
                {
                    Log.Info("Write permission request canceled.", e);

                    throw;
                }

            }
            
            // The result comes from the SDK's current token, not from _currentPermissions, so it
            // includes every permission held, not just the ones requested.
            return new HashSet<string>(Com.Facebook.AccessToken.CurrentAccessToken.Permissions);
        }

        /// <summary>
        /// Renews data access for the existing login; the permissions cached afterwards are those
        /// of the renewed token, and a cancel is logged and rethrown.
        /// </summary>
        public async Task ReauthorizeDataAccess()
        {
            try
            {
                var loginResult = await OpenDialog(() => AsyncUtil.Asynchronize(new FacebookCallback<Com.Facebook.Login.LoginResult>(), clb =>
                {
                    Com.Facebook.Login.LoginManager.Instance.RegisterCallback(_callbackManager, clb);
                    Com.Facebook.Login.LoginManager.Instance.ReauthorizeDataAccess(_activity);
                }));

                _currentPermissions = loginResult.AccessToken.Permissions.ToArray();
            }
            catch (FacebookUserCancelledException e)
            {
                Log.Info("Reauthorization was canceled.", e);
                throw;
            }
        }
        
        /// <summary>
        /// Requires a live session; the SDK token's flag says whether data access has lapsed even
        /// while the token itself has not expired.
        /// </summary>
        public bool IsDataAccessExpired()
        {
            CheckSessionAndPermission();
            
            return Com.Facebook.AccessToken.CurrentAccessToken.IsDataAccessExpired;
        }

        /// <summary>
        /// Applies the options to the SDK globals immediately, using the same overload choice as
        /// the constructor.
        /// </summary>
        public void UpdateDataProcessingOptions(DataProcessingOptions options)
        {
            SetDataProcessingOptions(options);
        }

        public Task Logout()
        {
            // Clearing the cache first makes GrantedPermissions return an empty array straight
            // away.
            _currentPermissions = null;

            Com.Facebook.Login.LoginManager.Instance.LogOut();
            // The SDK logout is synchronous, so an already completed task is returned.
            return Task.FromResult(Unit.Nothing);
        }
        
        /// <exception cref="FacebookUnauthorizedCallException" />
        /// <exception cref="FacebookBadResponceException" />
        public async Task<FacebookUser> GetMe(string[] userFields = null)
        {
            CheckSessionAndPermission();
            
            // An empty field list is treated like null and replaced by every known user field.
            if (userFields == null || userFields.Length == 0)
            {
                userFields = FacebookUserFields.All;
            }

            var user = await _facebookApi.GetMe(Com.Facebook.AccessToken.CurrentAccessToken.Token, userFields);
            // The server's permission list replaces the cached one, so later HasPermission calls
            // reflect the server state.
            _currentPermissions = user.Permissions;

            // TokenExpirationTime repeats the session check, and both expiry times are converted
            // from the SDK token's Java dates.
            user.AccessToken = new AccessToken(
                Com.Facebook.AccessToken.CurrentAccessToken.Token,
                false,
                TokenExpirationTime,
                Com.Facebook.AccessToken.CurrentAccessToken.DataAccessExpirationTime.ToDateTime());

            return user;
        }

        public async Task<IEnumerable<FacebookFriend>> GetFriends()
        {
            // The local token must list user_friends, and CheckRemotePermission then checks it
            // with the server before the friends are fetched.
            CheckSessionAndPermission(FacebookPermissions.UserFriends);
            
            await _facebookApi.CheckRemotePermission(Com.Facebook.AccessToken.CurrentAccessToken.Token, FacebookPermissions.UserFriends);

            return await _facebookApi.GetFriends(Com.Facebook.AccessToken.CurrentAccessToken.Token);
        }

        /// <summary>
        /// Uses the same local and remote user_friends checks as GetFriends; excludedIds is passed
        /// on unchanged.
        /// </summary>
        public async Task<IEnumerable<FacebookFriend>> GetInvitableFriends(IEnumerable<string> excludedIds)
        {
            CheckSessionAndPermission(FacebookPermissions.UserFriends);

            await _facebookApi.CheckRemotePermission(Com.Facebook.AccessToken.CurrentAccessToken.Token, FacebookPermissions.UserFriends);

            return await _facebookApi.GetInvitableFriends(Com.Facebook.AccessToken.CurrentAccessToken.Token, excludedIds);
        }

        /// <summary>
        /// Queries the server, so the result can differ from GrantedPermissions until GetMe
        /// refreshes the cache.
        /// </summary>
        public Task<IEnumerable<string>> GetCurrentPermissionsAsync()
        {
            CheckSessionAndPermission();
            
            return _facebookApi.GetCurrentPermissions(Com.Facebook.AccessToken.CurrentAccessToken.Token);
        }

        public async Task<bool> PostToWallViaDialog(
            string userId,
            string title,
            string caption,
            string description,
            string imageUrl,
            string objectUrl,
            string actionLink)
        {
            // Only the title, description, image URL and object URL go into the link content.
            var shareDialog = new Com.Facebook.Share.Widget.ShareDialog(_activity);
            var linkContent = new Com.Facebook.Share.Model.ShareLinkContent.Builder()
                .SetContentTitle(title)
                .SetContentDescription(description)
                .SetImageUrl(Android.Net.Uri.Parse(imageUrl))
                .SetContentUrl(Android.Net.Uri.Parse(objectUrl))
                .JavaCast<Com.Facebook.Share.Model.ShareLinkContent.Builder>()
                .Build();

            var shareResult = await OpenDialog(() =>
            {
                // The callback is stored before the dialog starts so OnActivityResult can cancel
                // it even when the SDK never reports a result.
                _activeSharerCallback = new FacebookCallback<Com.Facebook.Share.SharerResult>();

                return AsyncUtil.Asynchronize(_activeSharerCallback, clb =>
                {
                    // The share mode comes from the settings enum name upper-cased, which must
                    // match a Java ShareDialog.Mode constant.
                    var mode = Com.Facebook.Share.Widget.ShareDialog.Mode.ValueOf(_settings.PostDialogBehavior.ToString().ToUpper());
                    shareDialog.RegisterCallback(_callbackManager, clb);
                    shareDialog.Show(linkContent, mode);
                });
            });

            Log.Debug($"Shared post withPostId = {shareResult.PostId}");

            // Reports success when the awaited share produced a result object.
            return shareResult != null;
        }

        public Task<string> PostPictureToStaging(System.IO.Stream imageStream)
        {
            return _facebookApi.PostPictureToStaging(Com.Facebook.AccessToken.CurrentAccessToken.Token, imageStream);
        }

        /// <summary>
        /// Builds an open-graph object from the string pairs and attaches it to the action under
        /// the ogObject key, which is also the preview property name, so both must match.
        /// </summary>
        public Task<bool> PostOgViaDialog(string ogAction, Dictionary<string, string> ogStoryParams, string ogObject)
        {
            Log.Info("PostOgViaDialog");
            CheckSessionAndPermission();

            var ogStoryBuilder = new Com.Facebook.Share.Model.ShareOpenGraphObject.Builder();

            foreach (var param in ogStoryParams)
            {
                ogStoryBuilder.PutString(param.Key, param.Value);
            }

            var ogStory = ogStoryBuilder.Build();

            var actionBuilder = new Com.Facebook.Share.Model.ShareOpenGraphAction.Builder()
                .SetActionType(ogAction);
            actionBuilder.PutObject(ogObject, ogStory);
                
            var ogAct = actionBuilder.Build();

            return PostOgViaDialogInternal(ogAct, ogObject);
        }

        /// <summary>
        /// Attaches the object by URL instead of a built object, under the same ogObject key that
        /// serves as the preview property.
        /// </summary>
        public Task<bool> PostOgViaDialog(string ogAction, string ogUrl, string ogObject)
        {
            Log.Info("PostOgViaDialog");
            CheckSessionAndPermission();

            var actionBuilder = new Com.Facebook.Share.Model.ShareOpenGraphAction.Builder()
                .SetActionType(ogAction);
            actionBuilder.PutString(ogObject, ogUrl);

            var ogAct = actionBuilder.Build();

            return PostOgViaDialogInternal(ogAct, ogObject);
        }
        
        /// <summary>
        /// Shares like PostToWallViaDialog but takes its mode from PostOgDialogBehavior; a cancel
        /// propagates from the awaited task, so reaching the end means the share completed.
        /// </summary>
        async Task<bool> PostOgViaDialogInternal(Com.Facebook.Share.Model.ShareOpenGraphAction action, string ogObject)
        {
            var content = new Com.Facebook.Share.Model.ShareOpenGraphContent.Builder()
                .SetPreviewPropertyName(ogObject)
                .SetAction(action)
                .Build();
            
            var shareDialog = new Com.Facebook.Share.Widget.ShareDialog(_activity);
            
            var shareResult = await OpenDialog(() =>
            {
                _activeSharerCallback = new FacebookCallback<Com.Facebook.Share.SharerResult>();

                return AsyncUtil.Asynchronize(_activeSharerCallback, clb =>
                {
                    var mode = Com.Facebook.Share.Widget.ShareDialog.Mode.ValueOf(_settings.PostOgDialogBehavior.ToString().ToUpper());
                    shareDialog.RegisterCallback(_callbackManager, clb);
                    shareDialog.Show(content, mode);
                });
            });

            Log.Debug($"Shared og post withPostId = {shareResult.PostId}");

            return true;
        }

        public Task<T> PostActivity<T>(string appId, Dictionary<string, string> parameters)
        {
            return Task.FromResult(default(T));
        }

        /// <summary>
        /// Sends to explicit recipients; AppRequestFilter.None makes the implementation use the
        /// tokens as the recipient list.
        /// </summary>
        public Task<AppRequestResult> SendAppRequest(string title, string message, IEnumerable<string> inviteTokens, string data = null)
        {
            return SendAppRequestImpl(title, message, inviteTokens, AppRequestFilter.None, data);
        }

        /// <summary>
        /// Sends by filter; the empty id list is never used, because a filter other than None takes
        /// precedence.
        /// </summary>
        public Task<AppRequestResult> SendAppRequest(string title, string message, AppRequestFilter filter, string data = null)
        {
            return SendAppRequestImpl(title, message, new string[0], filter, data);
        }

        /// <summary>
        /// The handlers live in the AsyncEvent, which OpenDialog fires and awaits around every
        /// dialog.
        /// </summary>
        public event Func<Task> DialogOpened
        {
            add { _dialogOpened.Fired += value; }
            remove { _dialogOpened.Fired -= value; }
        }

        public event Func<Task> DialogClosed
        {
            add { _dialogClosed.Fired += value; }
            remove { _dialogClosed.Fired -= value; }
        }

        public async Task<string> FetchDeferredAppLinkData()
        {
            Log.Info("FetchDeferredAppLinkData");

            // The handler turns the SDK's completion callback into a task awaited below.
            var handler = new DeferedCompletionHandler();
            
            //The value of this constant is taken from Facebook iOS SDK.
            //https://developers.facebook.com/docs/reference/android/current/constant/EXTRA_ARGS/
            const string appLink_nativeUrl = "com.facebook.platform.APPLINK_NATIVE_URL";
            
            global::Com.Facebook.Applinks.AppLinkData.FetchDeferredAppLinkData(_activity.ApplicationContext, handler);

            var appLinkData = await handler.Result;

            // Returns an empty string when there is no deferred link, no argument bundle or no
            // native URL entry in it, so callers never get null.
            if (appLinkData != null && appLinkData.ArgumentBundle != null)
            {
                return appLinkData.ArgumentBundle.GetString(appLink_nativeUrl) ?? string.Empty;
            }

            return string.Empty;
        }

        public Task UpdateToken(string accessToken)
        {
            Log.Info("UpdateToken");

            throw new NotSupportedException();
        }

        /// <summary>
        /// A sum of exactly 0.0 is treated as no sum, so those events are logged with the overload
        /// that has no value.
        /// </summary>
        public void LogEvent(string name, IReadOnlyDictionary<string, string> parameters = null, double valueToSum = 0.0)
        {
            if (valueToSum.Equals(0.0))
            {
                _appEvents.LogEvent(name, parameters);
            }
            else
            {
                _appEvents.LogEvent(name, valueToSum, parameters);
            }
        }

        /// <summary>
        /// With the user's token a live session is required; otherwise the client access token from
        /// the settings is used and no session is checked.
        /// </summary>
        public string GetAuthenticatedUserPictureUri(string userId, int width, int height, bool useUserAccessToken = false)
        {
            if (useUserAccessToken)
            {
                CheckSessionAndPermission();
                return UserPictureUtil.GetAuthenticatedUserPictureUri(Com.Facebook.AccessToken.CurrentAccessToken.Token, userId, width, height);
            }
            else
            {
                return UserPictureUtil.GetAuthenticatedUserPictureUri(_settings.ClientAccessToken, userId, width, height);
            }
        }

        /// <exception cref="FacebookUnauthorizedCallException" />
        /// <exception cref="FacebookNoPermissionException" />
        void CheckSessionAndPermission(string permission = null)
        {
            var token = Com.Facebook.AccessToken.CurrentAccessToken;
            if (token == null || token.IsExpired)
            {
                throw new FacebookUnauthorizedCallException();
            }

            if (permission != null)
            {
                if (token.Permissions == null || !token.Permissions.Contains(permission))
                {
                    throw new FacebookNoPermissionException(new[] { permission });
                }
            }
        }

        /// <summary>
        /// DialogOpened is awaited before the dialog task starts and DialogClosed runs in finally,
        /// so it fires on success, on cancel and on failure, even when an Opened handler throws.
        /// </summary>
        async Task<T> OpenDialog<T>(Func<Task<T>> func)
        {
            try
            {
                await _dialogOpened.Fire();
                return await func();
            }
            finally
            {
                await _dialogClosed.Fire();
            }
        }

        /// <summary>
        /// The activity result handler is required for the callback manager to complete any login,
        /// share or game-request task.
        /// </summary>
        void SubscribeToLifecycleEvents()
        {
            _lifecycle.Resulted += OnActivityResult;
            _lifecycle.Resumed += OnResume;
        }

        void UnsubscribeFromLifecycleEvents()
        {
            _lifecycle.Resulted -= OnActivityResult;
            _lifecycle.Resumed -= OnResume;
        }

        void OnResume()
        {
            // Marks the app as activated for app events each time the host activity resumes.
            global::Com.Facebook.Appevents.AppEventsLogger.ActivateApp(_activity.Application);
        }

        void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
			//If value false comes back from calling context (as do most built in events in FB sdk) and we have active sharer callback, notify as user cancelled
			if (!_callbackManager.OnActivityResult(requestCode, (int) resultCode, data) && resultCode == Android.App.Result.Canceled)
            {
                //Special case. Sometimes result code is Canceled and SharerResult.Cancel is not called
                //That is in case when user open FB post by default browser. After this again signed in.
				_activeSharerCallback?.OnCancel();
            }

            // Cleared after every result, including login results, so a stale share callback can
            // never be cancelled by a later dialog.
            _activeSharerCallback = null;
        }
        
        /// <summary>
        /// Checks the session, builds the request content, shows the game-request dialog and wraps
        /// the SDK result in an AppRequestResult.
        /// </summary>
        async Task<AppRequestResult> SendAppRequestImpl(string title, string message, IEnumerable<string> facebookIds, AppRequestFilter filter, string data)
        {
            CheckSessionAndPermission();
            
            var gameRequestContentBuilder = new Com.Facebook.Share.Model.GameRequestContent.Builder()
                .SetTitle(title)
                .SetMessage(message);

            // Removes try to send to recently used ids
            if (filter != AppRequestFilter.None)
            {
                gameRequestContentBuilder.SetFilters(filter.ToGameReuestFilters());
            }
            else
            {
                // Only the first 50 ids are sent, comma-joined; for 60 tokens, the last 10 are
                // dropped.
                gameRequestContentBuilder.SetTo(string.Join(",", facebookIds.Take(50)));
            }

            // Optional payload; it is only set when given.
            if (data != null)
            {
                gameRequestContentBuilder.SetData(data);
            }

            // Converts the built Java object to the bound GameRequestContent type the dialog
            // expects.
            var gameRequestContent = gameRequestContentBuilder.Build().JavaCast<Com.Facebook.Share.Model.GameRequestContent>();

            var gameRequestDialog = new Com.Facebook.Share.Widget.GameRequestDialog(_activity);

            var sendResult = await OpenDialog(() => AsyncUtil.Asynchronize(new FacebookCallback<Com.Facebook.Share.Widget.GameRequestDialog.Result>(), clb =>
            {
                gameRequestDialog.RegisterCallback(_callbackManager, clb);
                gameRequestDialog.Show(gameRequestContent);
            }));

            // A missing recipient list becomes an empty array, so callers and the debug log below
            // can always enumerate it.
            var result = new AppRequestResult(sendResult.RequestId, sendResult.RequestRecipients == null ? new string[0] : sendResult.RequestRecipients.ToArray());

            Log.Info("Invite successful with RequestId = " + result.RequestId);
            Log.Debug("RequestRecipients = " + string.Join(",", result.RequestRecipients));

            return result;
        }
    }
}
