// Stand-in for the ad SDK's session data (Java com.zenteza.warren.SessionData): a bound type whose Java side is the
// Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren
{
    [Register("com/zenteza/warren/SessionData", DoNotGenerateAcw = true)]
    public partial class SessionData : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/zenteza/warren/SessionData", typeof(SessionData));

        public override JniPeerMembers JniPeerMembers => _members;

        protected SessionData(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
