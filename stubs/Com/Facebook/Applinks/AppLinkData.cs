// Stand-in for Com.Facebook.Applinks.AppLinkData (Facebook Android SDK): the deferred app link Facebook holds for
// this install is the one given to FacebookSdkStandIn.DeferredAppLink (none by default).
using System.Threading.Tasks;

namespace Com.Facebook.Applinks
{
    public class AppLinkData : Java.Lang.Object
    {
        const string NativeUrlKey = "com.facebook.platform.APPLINK_NATIVE_URL";

        public Android.OS.Bundle ArgumentBundle { get; private set; }

        public static void FetchDeferredAppLinkData(Android.Content.Context context, ICompletionHandler handler)
        {
            var url = FacebookSdkStandIn.DeferredAppLink;
            Task.Run(() =>
            {
                AppLinkData data = null;
                if (url != null)
                {
                    data = new AppLinkData { ArgumentBundle = new Android.OS.Bundle() };
                    data.ArgumentBundle.PutString(NativeUrlKey, url);
                }
                handler.OnDeferredAppLinkDataFetched(data);
            });
        }

        public interface ICompletionHandler
        {
            void OnDeferredAppLinkDataFetched(AppLinkData appLinkData);
        }
    }
}
