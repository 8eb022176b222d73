// Stand-in for Com.Facebook.Login.LoginManager, LoginBehavior and LoginResult (Facebook Android SDK). The login dialog's
// outcome comes from FacebookSdkStandIn: the registered account grants what it accepts; with none the dialog is cancelled.
using System;
using System.Collections.Generic;

namespace Com.Facebook.Login
{
    public class LoginManager : Java.Lang.Object
    {
        CallbackManager _callbackManager;

        public static LoginManager Instance { get; } = new LoginManager();

        public LoginBehavior LoginBehavior { get; private set; } = LoginBehavior.NativeWithFallback;

        public void RegisterCallback(ICallbackManager callbackManager, IFacebookCallback callback)
        {
            _callbackManager = (CallbackManager)callbackManager;
            _callbackManager.Register(RequestCode.Login, callback);
        }

        public LoginManager SetLoginBehavior(LoginBehavior behavior)
        {
            LoginBehavior = behavior;
            return this;
        }

        /// <summary>
        /// The activity is not used. The outcome goes to the registered callback at once, on the
        /// calling thread, instead of arriving later through the login activity's result and
        /// OnActivityResult.
        /// </summary>
        public void LogInWithReadPermissions(Android.App.Activity activity, ICollection<string> permissions) =>
            _callbackManager?.Deliver(RequestCode.Login, FacebookSdkStandIn.LogIn(permissions));

        public void LogInWithPublishPermissions(Android.App.Activity activity, ICollection<string> permissions) =>
            _callbackManager?.Deliver(RequestCode.Login, FacebookSdkStandIn.LogIn(permissions));

        public void ReauthorizeDataAccess(Android.App.Activity activity) =>
            _callbackManager?.Deliver(RequestCode.Login, FacebookSdkStandIn.Reauthorize());

        /// <summary>
        /// Only the current token is cleared, while the SDK's logout also clears the current
        /// profile.
        /// </summary>
        public void LogOut() => AccessToken.CurrentAccessToken = null;
    }

    /// <summary>The SDK's Java enum: ValueOf takes the Java constant name and throws for any other.</summary>
    public sealed class LoginBehavior : Java.Lang.Object
    {
        public static readonly LoginBehavior NativeWithFallback = new LoginBehavior("NATIVE_WITH_FALLBACK");
        public static readonly LoginBehavior NativeOnly = new LoginBehavior("NATIVE_ONLY");
        public static readonly LoginBehavior KatanaOnly = new LoginBehavior("KATANA_ONLY");
        public static readonly LoginBehavior WebOnly = new LoginBehavior("WEB_ONLY");
        public static readonly LoginBehavior WebViewOnly = new LoginBehavior("WEB_VIEW_ONLY");
        public static readonly LoginBehavior DialogOnly = new LoginBehavior("DIALOG_ONLY");
        public static readonly LoginBehavior DeviceAuth = new LoginBehavior("DEVICE_AUTH");
        static readonly LoginBehavior[] All = { NativeWithFallback, NativeOnly, KatanaOnly, WebOnly, WebViewOnly, DialogOnly, DeviceAuth };

        readonly string _name;

        LoginBehavior(string name)
        {
            _name = name;
        }

        public static LoginBehavior ValueOf(string name) =>
            Array.Find(All, b => b._name == name) ?? throw new ArgumentException("No enum constant com.facebook.login.LoginBehavior." + name);

        public override string ToString() => _name;
    }

    public class LoginResult : Java.Lang.Object
    {
        public LoginResult(AccessToken accessToken, ICollection<string> recentlyGrantedPermissions, ICollection<string> recentlyDeniedPermissions)
        {
            AccessToken = accessToken;
            RecentlyGrantedPermissions = recentlyGrantedPermissions;
            RecentlyDeniedPermissions = recentlyDeniedPermissions;
        }

        public AccessToken AccessToken { get; }
        public ICollection<string> RecentlyGrantedPermissions { get; }
        public ICollection<string> RecentlyDeniedPermissions { get; }
    }
}
