// Stand-in for Java.Lang.Error as the generated bindings name it (a peer of a Java error, see Throwable).
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Error", DoNotGenerateAcw = true)]
    public partial class Error : Throwable
    {
        public Error() { }
        public Error(string message) : base(message) { }
        public Error(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
