// Stand-in for the ad SDK's error (Java com.zenteza.warren.error.ZentezaException), which the SDK hands to the
// callbacks' onError: the managed peer of the Java exception the Java host stand-in made; its message is the SDK's.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Error
{
    [Register("com/zenteza/warren/error/ZentezaException", DoNotGenerateAcw = true)]
    public partial class ZentezaException : global::Java.Lang.Exception
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/zenteza/warren/error/ZentezaException", typeof(ZentezaException));

        public override JniPeerMembers JniPeerMembers => _members;

        protected ZentezaException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
