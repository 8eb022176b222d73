// Stand-in for the bidding kit's HTTP request (Java com.facebook.biddingkit.http.client.HttpRequest): a bound type
// whose Java side is the Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Facebook.Biddingkit.Http.Client
{
    [Register("com/facebook/biddingkit/http/client/HttpRequest", DoNotGenerateAcw = true)]
    public partial class HttpRequest : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/facebook/biddingkit/http/client/HttpRequest", typeof(HttpRequest));

        public override JniPeerMembers JniPeerMembers => _members;

        protected HttpRequest(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
