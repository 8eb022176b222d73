// Stand-in for Android's Android.Media.MediaPlayer listener interfaces as the generated bindings use them (022's video
// widget takes them).
using Android.Runtime;

namespace Android.Media
{
    [Register("android/media/MediaPlayer", DoNotGenerateAcw = true)]
    public partial class MediaPlayer : Java.Lang.Object
    {
        [Register("android/media/MediaPlayer$OnCompletionListener", "", "")]
        public partial interface IOnCompletionListener : IJavaObject
        {
        }

        [Register("android/media/MediaPlayer$OnErrorListener", "", "")]
        public partial interface IOnErrorListener : IJavaObject
        {
        }

        [Register("android/media/MediaPlayer$OnPreparedListener", "", "")]
        public partial interface IOnPreparedListener : IJavaObject
        {
        }
    }
}
