// Stand-in for Android.Views.IWindowManager and Display: the activity's window manager and the phone's built-in
// screen, an xxhdpi (480 dpi) panel; the density is settable so a test can model another screen.
using Android.Util;

namespace Android.Views
{
    public partial interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    public partial class WindowManager : Java.Lang.Object, IWindowManager
    {
        public virtual Display DefaultDisplay { get; } = new Display();
    }

    public partial class Display : Java.Lang.Object
    {
        public virtual DisplayMetricsDensity DensityDpi { get; set; } = DisplayMetricsDensity.Xxhigh;

        public virtual void GetMetrics(DisplayMetrics outMetrics) => outMetrics.DensityDpi = DensityDpi;
    }
}
