// Stand-in for Java.Lang.Throwable as the generated Android bindings use it: a .NET exception that is also the managed
// peer of a Java throwable in the Java host stand-in (Java.Interop.JavaHost); its message is the Java object's.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Throwable", DoNotGenerateAcw = true)]
    public partial class Throwable : global::System.Exception, IJavaObject, IJavaPeerable
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Throwable", typeof(Throwable));

        public Throwable()
        {
            Handle = JavaHost.NewPeerRef(this);
        }

        public Throwable(string message) : base(message)
        {
            Handle = JavaHost.NewPeerRef(this);
        }

        public Throwable(IntPtr javaReference, JniHandleOwnership transfer)
        {
            Handle = JavaHost.AttachPeer(this, javaReference, transfer);
        }

        public IntPtr Handle { get; private set; }

        public JniObjectReference PeerReference => new JniObjectReference(Handle, JniObjectReferenceType.Global);

        public virtual JniPeerMembers JniPeerMembers => _members;

        protected virtual IntPtr ThresholdClass => JniPeerMembers.JniPeerType.PeerReference.Handle;

        protected virtual Type ThresholdType => JniPeerMembers.ManagedPeerType;

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = JavaHost.AttachPeer(this, value, transfer);
        }

        /// <summary>The Java throwable's getMessage() when a Java object is behind this peer.</summary>
        public override string Message =>
            Handle != IntPtr.Zero && JavaHost.Deref(Handle) is JavaObject javaObject
                ? JavaHost.Invoke(javaObject, "getMessage", "()Ljava/lang/String;", new object[0]) as string ?? base.Message
                : base.Message;

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
