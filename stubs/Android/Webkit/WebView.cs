// Stand-in for Android's Android.Webkit.WebView as the generated Android bindings use it: a bound type whose Java
// side is the Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Webkit
{
    [Register("android/webkit/WebView", DoNotGenerateAcw = true)]
    public partial class WebView : global::Android.Views.View
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("android/webkit/WebView", typeof(WebView));

        public override JniPeerMembers JniPeerMembers => _members;

        protected WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
