// Stand-in for the ad SDK's database helper (Java com.zenteza.warren.persistence.DatabaseHelper): a bound type whose
// Java side is the Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Persistence
{
    [Register("com/zenteza/warren/persistence/DatabaseHelper", DoNotGenerateAcw = true)]
    public partial class DatabaseHelper : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/zenteza/warren/persistence/DatabaseHelper", typeof(DatabaseHelper));

        public override JniPeerMembers JniPeerMembers => _members;

        protected DatabaseHelper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
