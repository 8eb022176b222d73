// Stand-in for Android's Android.Views.View as the generated Android bindings use it: a bound type whose Java side is
// the Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Views
{
    [Register("android/view/View", DoNotGenerateAcw = true)]
    public partial class View : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("android/view/View", typeof(View));

        public override JniPeerMembers JniPeerMembers => _members;

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
