// Stand-in for the bidding kit's HTTP response (Java com.facebook.biddingkit.http.client.HttpResponse): a bound type
// whose Java side is the Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Facebook.Biddingkit.Http.Client
{
    [Register("com/facebook/biddingkit/http/client/HttpResponse", DoNotGenerateAcw = true)]
    public partial class HttpResponse : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/facebook/biddingkit/http/client/HttpResponse", typeof(HttpResponse));

        public override JniPeerMembers JniPeerMembers => _members;

        protected HttpResponse(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
