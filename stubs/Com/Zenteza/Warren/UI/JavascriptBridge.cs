// Stand-in for the ad SDK's web-view bridge (Java com.zenteza.warren.ui.JavascriptBridge): a bound type whose Java side
// is the Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.UI
{
    [Register("com/zenteza/warren/ui/JavascriptBridge", DoNotGenerateAcw = true)]
    public partial class JavascriptBridge : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/zenteza/warren/ui/JavascriptBridge", typeof(JavascriptBridge));

        public override JniPeerMembers JniPeerMembers => _members;

        protected JavascriptBridge(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
