// Stand-in for Java.Lang.Exception, RuntimeException and IllegalStateException as Android APIs and the generated
// bindings throw them to .NET callers (peers of Java throwables, see Throwable).
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Exception", DoNotGenerateAcw = true)]
    public partial class Exception : Throwable
    {
        /// <summary>
        /// These stubs lack the constructors taking a Throwable cause that the public Exception,
        /// RuntimeException and IllegalStateException bindings have.
        /// </summary>
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("java/lang/RuntimeException", DoNotGenerateAcw = true)]
    public partial class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("java/lang/IllegalStateException", DoNotGenerateAcw = true)]
    public partial class IllegalStateException : RuntimeException
    {
        public IllegalStateException() { }
        public IllegalStateException(string message) : base(message) { }
        public IllegalStateException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
