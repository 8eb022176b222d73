// Stand-in for OkHttp's URL (bound for the ad SDK) (Java okhttp3.HttpUrl): a bound type whose Java side is the Java
// host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Square.OkHttp3
{
    [Register("okhttp3/HttpUrl", DoNotGenerateAcw = true)]
    public partial class HttpUrl : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("okhttp3/HttpUrl", typeof(HttpUrl));

        public override JniPeerMembers JniPeerMembers => _members;

        protected HttpUrl(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
