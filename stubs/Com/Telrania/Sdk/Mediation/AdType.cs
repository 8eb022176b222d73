// Stand-in for the mediation SDK's ad formats (Java enum com.telrania.sdk.mediation.AdType): a bound Java enum whose
// constants are Java objects in the Java host stand-in (see NorneniaStandIn).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telrania.Sdk.Mediation
{
    [Register("com/telrania/sdk/mediation/AdType", DoNotGenerateAcw = true)]
    public sealed partial class AdType : global::Java.Lang.Enum
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/telrania/sdk/mediation/AdType", typeof(AdType));

        public override JniPeerMembers JniPeerMembers => _members;

        internal AdType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("REWARDED_VIDEO")]
        public static AdType RewardedVideo
        {
            get
            {
                var __rm = _members.StaticFields.GetObjectValue("REWARDED_VIDEO.Lcom/telrania/sdk/mediation/AdType;");
                return global::Java.Lang.Object.GetObject<AdType>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
