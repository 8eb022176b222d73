// Stand-in for the ad SDK's activity tracker (Java com.zenteza.warren.utility.ActivityManager) and its callback for the
// player leaving the app from an ad (ActivityManager$LeftApplicationCallback): bound types whose Java side is the Java
// host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Utility
{
    [Register("com/zenteza/warren/utility/ActivityManager", DoNotGenerateAcw = true)]
    public partial class ActivityManager : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/zenteza/warren/utility/ActivityManager", typeof(ActivityManager));

        public override JniPeerMembers JniPeerMembers => _members;

        protected ActivityManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("com/zenteza/warren/utility/ActivityManager$LeftApplicationCallback", "", "")]
        public partial interface ILeftApplicationCallback : IJavaObject
        {
        }
    }
}
