// Stand-in for Android's Android.Util.Pair as the generated Android bindings use it: a bound type whose Java side is
// the Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Util
{
    [Register("android/util/Pair", DoNotGenerateAcw = true)]
    public partial class Pair : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("android/util/Pair", typeof(Pair));

        public override JniPeerMembers JniPeerMembers => _members;

        protected Pair(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
