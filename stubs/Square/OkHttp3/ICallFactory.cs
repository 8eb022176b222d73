// Stand-in for OkHttp's call factory (bound for the ad SDK) (Java okhttp3.Call.Factory): a bound type whose Java side
// is the Java host stand-in (Java.Interop.JavaHost).
using Android.Runtime;

namespace Square.OkHttp3
{
    [Register("okhttp3/Call$Factory", "", "")]
    public partial interface ICallFactory : IJavaObject
    {
    }
}
