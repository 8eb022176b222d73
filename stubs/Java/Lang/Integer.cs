// Stand-in for Java's java.lang.Integer as the generated Android bindings use it: a bound type whose Java side is the
// Java host stand-in (Java.Interop.JavaHost).
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Integer", DoNotGenerateAcw = true)]
    public partial class Integer : global::Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Integer", typeof(Integer));

        public override JniPeerMembers JniPeerMembers => _members;

        protected Integer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
