// Stand-in for the mediation SDK's enum of how an ad network is initialized (Java
// com.telrania.sdk.mediation.AdNetworkInitializationMode): a bound type whose Java side is the Java host stand-in
// (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telrania.Sdk.Mediation
{
    [Register("com/telrania/sdk/mediation/AdNetworkInitializationMode", DoNotGenerateAcw = true)]
    public partial class AdNetworkInitializationMode : global::Java.Lang.Enum
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/telrania/sdk/mediation/AdNetworkInitializationMode", typeof(AdNetworkInitializationMode));

        public override JniPeerMembers JniPeerMembers => _members;

        protected AdNetworkInitializationMode(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
