// Stand-in for Java's java.net.HttpURLConnection as the generated Android bindings use it: a bound type whose Java
// side is the Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Net
{
    [Register("java/net/HttpURLConnection", DoNotGenerateAcw = true)]
    public partial class HttpURLConnection : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("java/net/HttpURLConnection", typeof(HttpURLConnection));

        public override JniPeerMembers JniPeerMembers => _members;

        protected HttpURLConnection(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
