// Stand-in for Android's Android.Webkit.WebViewClient as the generated Android bindings use it: a bound type whose
// Java side is the Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Webkit
{
    [Register("android/webkit/WebViewClient", DoNotGenerateAcw = true)]
    public partial class WebViewClient : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("android/webkit/WebViewClient", typeof(WebViewClient));

        public override JniPeerMembers JniPeerMembers => _members;

        protected WebViewClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
