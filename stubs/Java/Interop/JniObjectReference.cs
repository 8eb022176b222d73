// Stand-in for Java.Interop's JniObjectReference and JniObjectReferenceType: a JNI reference (a handle into the
// Java host stand-in's reference table, see JavaHost) and its kind.
using System;

namespace Java.Interop
{
    public enum JniObjectReferenceType
    {
        Invalid = 0,
        Local = 1,
        Global = 2,
        WeakGlobal = 3,
    }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle, JniObjectReferenceType type = JniObjectReferenceType.Invalid)
        {
            Handle = handle;
            Type = type;
        }

        public IntPtr Handle { get; }

        public JniObjectReferenceType Type { get; }

        public bool IsValid => Handle != IntPtr.Zero;

        public override string ToString() => $"JniObjectReference(0x{Handle.ToInt64():x}/{Type})";
    }
}
