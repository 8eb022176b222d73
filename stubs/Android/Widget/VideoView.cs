// Stand-in for Android's Android.Widget.VideoView as the generated Android bindings use it: a bound type whose Java
// side is the Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Widget
{
    [Register("android/widget/VideoView", DoNotGenerateAcw = true)]
    public partial class VideoView : global::Android.Views.View
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("android/widget/VideoView", typeof(VideoView));

        public override JniPeerMembers JniPeerMembers => _members;

        protected VideoView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
