// Stand-in for the AdWords conversion tracking service that the conversion SDK (Com.Google.Ads.Conversiontracking)
// reports to: what it received (conversions, install referrers) and the conversion ids whose automated usage reporting
// the app turned off. It records only what the app's own calls report.
using System.Collections.Generic;
using System.Linq;

namespace Com.Google.Ads.Conversiontracking
{
    public static class AdWordsStandIn
    {
        internal static readonly object Sync = new object();
        internal static readonly List<Conversion> ConversionList = new List<Conversion>();
        internal static readonly HashSet<string> UsageReportingOff = new HashSet<string>();
        internal static readonly List<string> ReferrerList = new List<string>();

        public sealed class Conversion
        {
            public string ConversionId { get; set; }
            public string Label { get; set; }
            public string Value { get; set; }
            public bool IsRepeatable { get; set; }
        }

        public static IReadOnlyList<Conversion> Conversions { get { lock (Sync) return ConversionList.ToList(); } }

        public static IReadOnlyCollection<string> UsageReportingDisabledFor { get { lock (Sync) return UsageReportingOff.ToList(); } }

        public static IReadOnlyList<string> InstallReferrers { get { lock (Sync) return ReferrerList.ToList(); } }

        public static void Reset()
        {
            lock (Sync)
            {
                ConversionList.Clear();
                UsageReportingOff.Clear();
                ReferrerList.Clear();
            }
        }
    }
}
