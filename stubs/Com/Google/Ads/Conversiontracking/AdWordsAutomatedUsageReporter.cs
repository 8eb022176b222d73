// Stand-in for the AdWords conversion SDK's AdWordsAutomatedUsageReporter: turns off the SDK's automated usage reports
// for a conversion id (recorded in AdWordsStandIn).
using Android.Content;

namespace Com.Google.Ads.Conversiontracking
{
    public partial class AdWordsAutomatedUsageReporter : Java.Lang.Object
    {
        public static void DisableAutomatedUsageReporting(Context context, string conversionId)
        {
            lock (AdWordsStandIn.Sync)
                AdWordsStandIn.UsageReportingOff.Add(conversionId);
        }
    }
}
