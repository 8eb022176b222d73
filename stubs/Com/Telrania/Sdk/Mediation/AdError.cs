// Stand-in for the mediation SDK's show error (Java com.telrania.sdk.mediation.AdError), which it hands to
// AdsListener.onFailedToShow: the peer of the Java object the Java host stand-in made; ToString is its toString().
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telrania.Sdk.Mediation
{
    [Register("com/telrania/sdk/mediation/AdError", DoNotGenerateAcw = true)]
    public partial class AdError : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/telrania/sdk/mediation/AdError", typeof(AdError));

        public override JniPeerMembers JniPeerMembers => _members;

        protected AdError(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
