// Stand-in for Android's Android.Widget.RelativeLayout as the generated Android bindings use it: a bound type whose
// Java side is the Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Widget
{
    [Register("android/widget/RelativeLayout", DoNotGenerateAcw = true)]
    public partial class RelativeLayout : global::Android.Views.View
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("android/widget/RelativeLayout", typeof(RelativeLayout));

        public override JniPeerMembers JniPeerMembers => _members;

        protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
