// Stand-in for OkHttp's headers (bound for the ad SDK) (Java okhttp3.Headers): a bound type whose Java side is the
// Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Square.OkHttp3
{
    [Register("okhttp3/Headers", DoNotGenerateAcw = true)]
    public partial class Headers : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("okhttp3/Headers", typeof(Headers));

        public override JniPeerMembers JniPeerMembers => _members;

        protected Headers(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
