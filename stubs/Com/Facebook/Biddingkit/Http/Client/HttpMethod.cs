// Stand-in for the bidding kit's HTTP methods (Java com.facebook.biddingkit.http.client.HttpMethod): a bound type
// whose Java side is the Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Facebook.Biddingkit.Http.Client
{
    [Register("com/facebook/biddingkit/http/client/HttpMethod", DoNotGenerateAcw = true)]
    public partial class HttpMethod : global::Java.Lang.Enum
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/facebook/biddingkit/http/client/HttpMethod", typeof(HttpMethod));

        public override JniPeerMembers JniPeerMembers => _members;

        protected HttpMethod(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
