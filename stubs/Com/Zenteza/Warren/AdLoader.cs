// Stand-in for the ad SDK's ad loader (Java com.zenteza.warren.AdLoader): a bound type whose Java side is the Java
// host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren
{
    [Register("com/zenteza/warren/AdLoader", DoNotGenerateAcw = true)]
    public partial class AdLoader : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/zenteza/warren/AdLoader", typeof(AdLoader));

        public override JniPeerMembers JniPeerMembers => _members;

        protected AdLoader(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
