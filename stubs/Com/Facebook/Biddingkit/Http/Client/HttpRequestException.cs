// Stand-in for the bidding kit's HTTP request failure (Java
// com.facebook.biddingkit.http.client.HttpRequestException): a bound type whose Java side is the Java host stand-in
// (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Facebook.Biddingkit.Http.Client
{
    [Register("com/facebook/biddingkit/http/client/HttpRequestException", DoNotGenerateAcw = true)]
    public partial class HttpRequestException : global::Java.Lang.Exception
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/facebook/biddingkit/http/client/HttpRequestException", typeof(HttpRequestException));

        public override JniPeerMembers JniPeerMembers => _members;

        protected HttpRequestException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
