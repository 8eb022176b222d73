// Stand-in for Com.Facebook.IFacebookCallback, ICallbackManager and CallbackManagerFactory (Facebook Android SDK):
// dialogs register their callback in the manager and deliver the dialog's outcome to it.
using System.Collections.Generic;

namespace Com.Facebook
{
    public interface IFacebookCallback
    {
        void OnCancel();
        void OnError(FacebookException error);
        void OnSuccess(Java.Lang.Object result);
    }

    public interface ICallbackManager
    {
        bool OnActivityResult(int requestCode, int resultCode, Android.Content.Intent data);
    }

    public static class CallbackManagerFactory
    {
        public static ICallbackManager Create() => new CallbackManager();
    }

    /// <summary>Request codes of the SDK's dialogs, as the SDK's CallbackManagerImpl.RequestCodeOffset.</summary>
    internal enum RequestCode
    {
        Login = 0xface,
        Share = 0xface + 3,
        GameRequest = 0xface + 5
    }

    internal sealed class CallbackManager : ICallbackManager
    {
        readonly Dictionary<RequestCode, IFacebookCallback> _callbacks = new Dictionary<RequestCode, IFacebookCallback>();

        internal void Register(RequestCode code, IFacebookCallback callback)
        {
            lock (_callbacks) _callbacks[code] = callback;
        }

        /// <summary>Delivers a dialog's outcome: a result, or null for a cancelled dialog.</summary>
        internal void Deliver(RequestCode code, Java.Lang.Object result)
        {
            IFacebookCallback callback;
            lock (_callbacks) _callbacks.TryGetValue(code, out callback);
            if (result == null) callback?.OnCancel();
            else callback?.OnSuccess(result);
        }

        /// <summary>Outcomes are delivered straight to the callbacks, so no activity result is left for the manager.</summary>
        public bool OnActivityResult(int requestCode, int resultCode, Android.Content.Intent data) => false;
    }
}
