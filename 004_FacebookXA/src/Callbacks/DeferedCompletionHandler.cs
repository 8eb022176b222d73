/*
 * Bridges the SDK's deferred app link completion handler to a task: the value the SDK passes to
 * OnDeferredAppLinkDataFetched becomes the result of Result. TrySetResult makes the first call
 * final and ignores later ones.
 */
using System;
using System.Threading.Tasks;
using Com.Facebook.Applinks;
using XLog;

namespace Facebook.XA.Callbacks
{
    public class DeferedCompletionHandler : Java.Lang.Object, AppLinkData.ICompletionHandler
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("DeferedCompletionHandler");

        private readonly TaskCompletionSource<AppLinkData> _tcs = new TaskCompletionSource<AppLinkData>();

        public void OnDeferredAppLinkDataFetched(AppLinkData appLinkData)
        {
            _tcs.TrySetResult(appLinkData);
        }

        public Task<AppLinkData> Result => _tcs.Task;
    }
}
