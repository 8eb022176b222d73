// Stand-in for Java.Lang.Object as the generated Android bindings use it: the managed peer of a Java object in the Java
// host stand-in (Java.Interop.JavaHost). An object made in managed code gets its own Java identity (a handle managed
// code passes to Java, e.g. a listener); a binding type wraps the Java object it is made for, and GetObject gives the
// one peer of a Java object.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    public partial class Object : IJavaObject, IJavaPeerable
    {
        private static readonly JniPeerMembers ObjectMembers = new XAPeerMembers("java/lang/Object", typeof(Object));

        public Object()
        {
            Handle = JavaHost.NewPeerRef(this);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            Handle = JavaHost.AttachPeer(this, handle, transfer);
        }

        public JniObjectReference PeerReference => new JniObjectReference(Handle, JniObjectReferenceType.Global);

        public virtual JniPeerMembers JniPeerMembers => ObjectMembers;

        protected virtual IntPtr ThresholdClass => JniPeerMembers.JniPeerType.PeerReference.Handle;

        protected virtual Type ThresholdType => JniPeerMembers.ManagedPeerType;

        /// <summary>Makes this object the peer of the Java object behind the reference (as the binding's constructors do).</summary>
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = JavaHost.AttachPeer(this, value, transfer);
        }

        protected void SetHandle(JniObjectReference value, JniHandleOwnership transfer) => SetHandle(value.Handle, transfer);

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
            (T)JavaHost.GetObject(handle, transfer, typeof(T));

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
            (T)JavaHost.GetObject(handle, transfer, typeof(T));

        public static Object GetObject(IntPtr handle, JniHandleOwnership transfer) => GetObject<Object>(handle, transfer);

        /// <summary>The Java object's toString() when there is one behind this peer.</summary>
        public override string ToString()
        {
            var target = Handle == IntPtr.Zero ? null : JavaHost.Deref(Handle);
            return target is JavaObject javaObject ? javaObject.ToString() : base.ToString();
        }
    }
}
