// Stand-in for the ad SDK's bundled open-measurement error types (Java
// com.iab.omid.library.zenteza.adsession.ErrorType): a bound type whose Java side is the Java host stand-in
// (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Iab.Omid.Library.Zenteza.Adsession
{
    [Register("com/iab/omid/library/zenteza/adsession/ErrorType", DoNotGenerateAcw = true)]
    public partial class ErrorType : global::Java.Lang.Enum
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/iab/omid/library/zenteza/adsession/ErrorType", typeof(ErrorType));

        public override JniPeerMembers JniPeerMembers => _members;

        protected ErrorType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
