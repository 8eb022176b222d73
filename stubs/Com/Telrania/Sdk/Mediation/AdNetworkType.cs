// Stand-in for the mediation SDK's enum of ad networks (Java com.telrania.sdk.mediation.AdNetworkType): a bound type
// whose Java side is the Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telrania.Sdk.Mediation
{
    [Register("com/telrania/sdk/mediation/AdNetworkType", DoNotGenerateAcw = true)]
    public partial class AdNetworkType : global::Java.Lang.Enum
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/telrania/sdk/mediation/AdNetworkType", typeof(AdNetworkType));

        public override JniPeerMembers JniPeerMembers => _members;

        protected AdNetworkType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
