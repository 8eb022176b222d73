// Stand-in for the Gson library's JSON object (bound for the ad SDK) (Java com.google.gson.JsonObject): a bound type
// whose Java side is the Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace GoogleGson
{
    [Register("com/google/gson/JsonObject", DoNotGenerateAcw = true)]
    public partial class JsonObject : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/google/gson/JsonObject", typeof(JsonObject));

        public override JniPeerMembers JniPeerMembers => _members;

        protected JsonObject(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
