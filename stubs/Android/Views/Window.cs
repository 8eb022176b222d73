// Stand-in for Android's Android.Views.Window as the generated Android bindings use it: a bound type whose Java side
// is the Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Views
{
    [Register("android/view/Window", DoNotGenerateAcw = true)]
    public partial class Window : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("android/view/Window", typeof(Window));

        public override JniPeerMembers JniPeerMembers => _members;

        protected Window(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
