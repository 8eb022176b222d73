// Stand-in for the ad SDK's bundled open-measurement session configuration (Java
// com.iab.omid.library.zenteza.adsession.AdSessionConfiguration): a bound type whose Java side is the Java host
// stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Iab.Omid.Library.Zenteza.Adsession
{
    [Register("com/iab/omid/library/zenteza/adsession/AdSessionConfiguration", DoNotGenerateAcw = true)]
    public partial class AdSessionConfiguration : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/iab/omid/library/zenteza/adsession/AdSessionConfiguration", typeof(AdSessionConfiguration));

        public override JniPeerMembers JniPeerMembers => _members;

        protected AdSessionConfiguration(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
