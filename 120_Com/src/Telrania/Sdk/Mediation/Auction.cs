/*
 * Wraps a Java class whose only constructor here takes an existing JNI handle, so .NET code gets
 * instances from Java rather than creating them. Each of its three Java methods has a public
 * virtual wrapper that calls into Java through the shared _members cache. Each also has a lazily
 * built native delegate that lets Java reach a managed override. A returns a string, while B and C
 * take and return nothing.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telrania.Sdk.Mediation
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='Auction']"
    [global::Android.Runtime.RegisterAttribute("com/telrania/sdk/mediation/Auction", DoNotGenerateAcw=true)]
    public class Auction : global::Java.Lang.Object
    {
        /// <summary>
        /// All three method lookups resolve against this JNI class name. Their signature strings
        /// must match the Java methods exactly.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/telrania/sdk/mediation/Auction", typeof (Auction));

        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The only way to get an instance: the runtime calls it to wrap a Java object it already
        /// holds.
        /// </summary>
        protected Auction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        static Delegate cb_a;
        static Delegate GetAHandler ()
        {
            // Built on first request and then reused; it wraps n_A in a delegate type whose native
            // signature returns an object reference.
            if (cb_a == null)
                cb_a = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_A));
            return cb_a;
        }

        static IntPtr n_A (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.Auction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Turns the managed result into a new Java string local reference, which Java receives
            // as the method's return value.
            return JNIEnv.NewString (__this.A ());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='Auction']/method[@name='a' and count(parameter)=0]"
        [Register ("a", "()Ljava/lang/String;", "GetAHandler")]
        public virtual unsafe string A ()
        {
            const string __id = "a.()Ljava/lang/String;";
            // The call returns a local reference. GetString with TransferLocalRef copies it into a
            // .NET string and deletes that reference, so no reference is leaked on any call.
            return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        static Delegate cb_b;
        static Delegate GetBHandler ()
        {
            if (cb_b == null)
                cb_b = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_B));
            return cb_b;
        }

        static void n_B (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.Auction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Runs the managed override if there is one; otherwise B forwards to Java.
            __this.B ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='Auction']/method[@name='b' and count(parameter)=0]"
        [Register ("b", "()V", "GetBHandler")]
        public virtual unsafe void B ()
        {
            // Dispatches the same way as A, but there is no result to convert.
            _members.InstanceMethods.InvokeVirtualVoidMethod ("b.()V", this, null);
        }

        static Delegate cb_c;
        static Delegate GetCHandler ()
        {
            if (cb_c == null)
                cb_c = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_C));
            return cb_c;
        }

        static void n_C (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.Auction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.C ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='Auction']/method[@name='c' and count(parameter)=0]"
        [Register ("c", "()V", "GetCHandler")]
        public virtual unsafe void C ()
        {
            // Calls Java's c with no arguments, nonvirtually when the instance is a managed
            // subclass.
            _members.InstanceMethods.InvokeVirtualVoidMethod ("c.()V", this, null);
        }

    }
}
