// Stand-in for the ad SDK's client of its ad server (Java com.zenteza.warren.ZentezaApiClient): a bound type whose
// Java side is the Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren
{
    [Register("com/zenteza/warren/ZentezaApiClient", DoNotGenerateAcw = true)]
    public partial class ZentezaApiClient : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/zenteza/warren/ZentezaApiClient", typeof(ZentezaApiClient));

        public override JniPeerMembers JniPeerMembers => _members;

        protected ZentezaApiClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
