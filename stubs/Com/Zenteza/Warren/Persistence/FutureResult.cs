// Stand-in for the ad SDK's future of a repository query (Java com.zenteza.warren.persistence.FutureResult): a bound
// type whose Java side is the Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Persistence
{
    [Register("com/zenteza/warren/persistence/FutureResult", DoNotGenerateAcw = true)]
    public partial class FutureResult : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/zenteza/warren/persistence/FutureResult", typeof(FutureResult));

        public override JniPeerMembers JniPeerMembers => _members;

        protected FutureResult(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
