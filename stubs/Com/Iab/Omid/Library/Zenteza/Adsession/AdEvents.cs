// Stand-in for the ad SDK's bundled open-measurement ad events (Java
// com.iab.omid.library.zenteza.adsession.AdEvents): a bound type whose Java side is the Java host stand-in
// (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Iab.Omid.Library.Zenteza.Adsession
{
    [Register("com/iab/omid/library/zenteza/adsession/AdEvents", DoNotGenerateAcw = true)]
    public partial class AdEvents : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/iab/omid/library/zenteza/adsession/AdEvents", typeof(AdEvents));

        public override JniPeerMembers JniPeerMembers => _members;

        protected AdEvents(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
