// Stand-in for Java.Lang.Enum as the generated bindings use it: the base of bound Java enums, whose constants are
// Java objects in the Java host stand-in (one managed peer each, so constants compare by reference).
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Enum", DoNotGenerateAcw = true)]
    public abstract partial class Enum : Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Enum", typeof(Enum));

        public override JniPeerMembers JniPeerMembers => _members;

        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
