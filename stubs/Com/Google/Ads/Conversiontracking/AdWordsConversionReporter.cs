// Stand-in for the AdWords conversion SDK's AdWordsConversionReporter: reports a conversion to the tracking service
// (AdWordsStandIn). A conversion that is not repeatable is reported once per conversion id and label.
using System.Linq;
using Android.Content;

namespace Com.Google.Ads.Conversiontracking
{
    public partial class AdWordsConversionReporter : Java.Lang.Object
    {
        public static void ReportWithConversionId(Context context, string conversionId, string label, string value, bool isRepeatable)
        {
            lock (AdWordsStandIn.Sync)
            {
                if (!isRepeatable && AdWordsStandIn.ConversionList.Any(c => c.ConversionId == conversionId && c.Label == label))
                    return;
                AdWordsStandIn.ConversionList.Add(new AdWordsStandIn.Conversion { ConversionId = conversionId, Label = label, Value = value, IsRepeatable = isRepeatable });
            }
        }
    }
}
