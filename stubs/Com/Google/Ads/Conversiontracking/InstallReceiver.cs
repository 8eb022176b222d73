// Stand-in for the AdWords conversion SDK's install referrer receiver: hands the Play Store's install referrer to the
// tracking service (AdWordsStandIn).
using Android.Content;

namespace Com.Google.Ads.Conversiontracking
{
    public partial class InstallReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            var referrer = intent?.GetStringExtra("referrer");
            if (referrer == null)
                return;
            lock (AdWordsStandIn.Sync)
                AdWordsStandIn.ReferrerList.Add(referrer);
        }
    }
}
