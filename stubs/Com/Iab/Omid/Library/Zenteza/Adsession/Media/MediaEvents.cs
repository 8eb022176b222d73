// Stand-in for the ad SDK's bundled open-measurement media events (Java
// com.iab.omid.library.zenteza.adsession.media.MediaEvents): a bound type whose Java side is the Java host stand-in
// (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Iab.Omid.Library.Zenteza.Adsession.Media
{
    [Register("com/iab/omid/library/zenteza/adsession/media/MediaEvents", DoNotGenerateAcw = true)]
    public partial class MediaEvents : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/iab/omid/library/zenteza/adsession/media/MediaEvents", typeof(MediaEvents));

        public override JniPeerMembers JniPeerMembers => _members;

        protected MediaEvents(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
