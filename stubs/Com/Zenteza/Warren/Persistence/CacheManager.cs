// Stand-in for the ad SDK's cache manager (Java com.zenteza.warren.persistence.CacheManager): a bound type whose Java
// side is the Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Persistence
{
    [Register("com/zenteza/warren/persistence/CacheManager", DoNotGenerateAcw = true)]
    public partial class CacheManager : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/zenteza/warren/persistence/CacheManager", typeof(CacheManager));

        public override JniPeerMembers JniPeerMembers => _members;

        protected CacheManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
