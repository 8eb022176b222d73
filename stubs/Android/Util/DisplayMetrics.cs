// Stand-in for Android.Util.DisplayMetrics and DisplayMetricsDensity: a display's density, filled by
// Display.GetMetrics.
namespace Android.Util
{
    public enum DisplayMetricsDensity
    {
        Low = 120,
        Medium = 160,
        Tv = 213,
        High = 240,
        Xhigh = 320,
        Xxhigh = 480,
        Xxxhigh = 640
    }

    public partial class DisplayMetrics : Java.Lang.Object
    {
        public virtual DisplayMetricsDensity DensityDpi { get; set; } = DisplayMetricsDensity.Medium;
    }
}
