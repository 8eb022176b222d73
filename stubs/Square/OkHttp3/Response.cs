// Stand-in for OkHttp's response (bound for the ad SDK) (Java okhttp3.Response): a bound type whose Java side is the
// Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Square.OkHttp3
{
    [Register("okhttp3/Response", DoNotGenerateAcw = true)]
    public partial class Response : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("okhttp3/Response", typeof(Response));

        public override JniPeerMembers JniPeerMembers => _members;

        protected Response(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
