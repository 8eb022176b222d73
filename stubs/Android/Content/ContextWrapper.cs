// Stand-in for Android's Android.Content.ContextWrapper under its own namespace, as 022's bound context wrapper derives
// from it. (stubs/Android/App/Activity.cs holds another ContextWrapper, in Android.App, that the app's Activity and
// Application derive from.)
using System;
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/ContextWrapper", DoNotGenerateAcw = true)]
    public partial class ContextWrapper : Context
    {
        public ContextWrapper()
        {
        }

        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
