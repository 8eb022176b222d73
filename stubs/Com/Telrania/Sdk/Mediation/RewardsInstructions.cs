// Stand-in for the mediation SDK's reward instructions of a placement (Java
// com.telrania.sdk.mediation.RewardsInstructions): a bound type whose Java side is the Java host stand-in
// (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telrania.Sdk.Mediation
{
    [Register("com/telrania/sdk/mediation/RewardsInstructions", DoNotGenerateAcw = true)]
    public partial class RewardsInstructions : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/telrania/sdk/mediation/RewardsInstructions", typeof(RewardsInstructions));

        public override JniPeerMembers JniPeerMembers => _members;

        protected RewardsInstructions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
