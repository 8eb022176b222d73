// Stand-in for the ad SDK's play settings (Java com.zenteza.warren.AdConfig) and its banner sizes (AdConfig$AdSize):
// bound types whose Java side is the Java host stand-in (Java.Interop.JavaHost); the settings are a plain Java bean there.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren
{
    [Register("com/zenteza/warren/AdConfig", DoNotGenerateAcw = true)]
    public partial class AdConfig : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/zenteza/warren/AdConfig", typeof(AdConfig));

        public override JniPeerMembers JniPeerMembers => _members;

        protected AdConfig(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe AdConfig() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "()V";
            var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), null);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(__id, this, null);
        }

        [Register("com/zenteza/warren/AdConfig$AdSize", DoNotGenerateAcw = true)]
        public sealed partial class AdSize : global::Java.Lang.Enum
        {
            private static readonly JniPeerMembers _members = new XAPeerMembers("com/zenteza/warren/AdConfig$AdSize", typeof(AdSize));

            public override JniPeerMembers JniPeerMembers => _members;

            internal AdSize(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }
    }
}
