// Stand-in for Xamarin.Android's Android.Runtime.XAPeerMembers: the member table (JniPeerMembers) the generated
// bindings make for each bound Java class.
using System;
using Java.Interop;

namespace Android.Runtime
{
    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType)
        {
        }
    }
}
