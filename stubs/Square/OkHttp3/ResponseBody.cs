// Stand-in for OkHttp's response body (bound for the ad SDK) (Java okhttp3.ResponseBody): a bound type whose Java
// side is the Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Square.OkHttp3
{
    [Register("okhttp3/ResponseBody", DoNotGenerateAcw = true)]
    public partial class ResponseBody : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("okhttp3/ResponseBody", typeof(ResponseBody));

        public override JniPeerMembers JniPeerMembers => _members;

        protected ResponseBody(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
