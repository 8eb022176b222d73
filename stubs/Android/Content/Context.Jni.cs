// Stand-in for Android.Content.Context's constructors as the generated bindings use them: a context made in managed
// code, or the peer of a Java context (see Java.Lang.Object).
using System;
using Android.Runtime;

namespace Android.Content
{
    public partial class Context
    {
        public Context()
        {
        }

        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
