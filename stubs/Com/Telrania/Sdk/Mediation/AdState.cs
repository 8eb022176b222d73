// Stand-in for the mediation SDK's ad availability states (Java enum com.telrania.sdk.mediation.AdState): a bound Java
// enum whose constants are Java objects in the Java host stand-in (see NorneniaStandIn).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telrania.Sdk.Mediation
{
    [Register("com/telrania/sdk/mediation/AdState", DoNotGenerateAcw = true)]
    public sealed partial class AdState : global::Java.Lang.Enum
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/telrania/sdk/mediation/AdState", typeof(AdState));

        public override JniPeerMembers JniPeerMembers => _members;

        internal AdState(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("AVAILABLE")]
        public static AdState Available
        {
            get
            {
                var __rm = _members.StaticFields.GetObjectValue("AVAILABLE.Lcom/telrania/sdk/mediation/AdState;");
                return global::Java.Lang.Object.GetObject<AdState>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
