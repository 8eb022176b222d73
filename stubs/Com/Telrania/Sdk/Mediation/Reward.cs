// Stand-in for the mediation SDK's reward of a rewarded ad (Java com.telrania.sdk.mediation.Reward): a bound type
// whose Java side is the Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telrania.Sdk.Mediation
{
    [Register("com/telrania/sdk/mediation/Reward", DoNotGenerateAcw = true)]
    public partial class Reward : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/telrania/sdk/mediation/Reward", typeof(Reward));

        public override JniPeerMembers JniPeerMembers => _members;

        protected Reward(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
