/*
 * Wraps a Java RelativeLayout subclass so managed code can create a banner view and drive it
 * through JNI. Each public or protected method turns its arguments into JNI values and calls the
 * Java method of the same name through the shared _members table. Each Java method also has a
 * static delegate and a native callback. When a managed subclass overrides that method, Java calls
 * land in the n_ callback, which finds the managed peer and dispatches to the override.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren {
    // Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaBanner']"
    [Register ("com/zenteza/warren/ZentezaBanner", DoNotGenerateAcw=true)]
    public class ZentezaBanner : global::Android.Widget.RelativeLayout {
        /// <summary>
        /// The JNI class name ties this wrapper to its Java class, and the "name.signature" strings
        /// passed to InstanceMethods are resolved to method IDs through this table.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/ZentezaBanner", typeof (ZentezaBanner));

        /// <summary>
        /// Raw JNI class handle for the Java class, read from the same peer table rather than
        /// looked up separately.
        /// </summary>
        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType let the runtime tell this declared type from a managed
        /// subclass. A subclass's override can then call base and reach the Java implementation
        /// instead of recursing into itself.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java object. The transfer flag decides whether this peer takes over
        /// the incoming reference or leaves its release to the caller.
        /// </summary>
        protected ZentezaBanner(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaBanner']/constructor[@name='ZentezaBanner' and count(parameter)=5]"
        [Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;ILcom/zenteza/warren/AdConfig$AdSize;Lcom/zenteza/warren/PlayAdCallback;)V", "")]
        protected unsafe ZentezaBanner (global::Android.Content.Context context, string placementId, int adRefreshDuration, global::Com.Zenteza.Warren.AdConfig.AdSize adSize, global::Com.Zenteza.Warren.IPlayAdCallback callback) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // JNI constructor signature with parameters in order: Context, String, int,
            // AdConfig$AdSize, PlayAdCallback, returning void. It must match the argument order in
            // __args below.
            const string __id = "(Landroid/content/Context;Ljava/lang/String;ILcom/zenteza/warren/AdConfig$AdSize;Lcom/zenteza/warren/PlayAdCallback;)V";

            // A non-zero handle means a Java object is already attached, as when Java built the
            // view and this peer wraps it, so creating a second Java instance is skipped.
            if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
                return;

            // The placement id becomes a JNI local reference, which the finally block deletes
            // whether construction succeeds or throws.
            IntPtr native_placementId = JNIEnv.NewString (placementId);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [5];
                // A null context, adSize or callback is sent as a null Java reference
                // (IntPtr.Zero) rather than being rejected here.
                __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                __args [1] = new JniArgumentValue (native_placementId);
                __args [2] = new JniArgumentValue (adRefreshDuration);
                __args [3] = new JniArgumentValue ((adSize == null) ? IntPtr.Zero : ((global::Java.Lang.Object) adSize).Handle);
                __args [4] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
                // Passing the runtime type lets a managed subclass be created as its own Java
                // class. SetHandle runs between start and finish so the peer owns the new
                // reference before the Java constructor finishes.
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
                // The local string reference is freed here. KeepAlive keeps the managed wrappers
                // reachable until the JNI call returns, so the raw handles copied into __args stay
                // valid.
                JNIEnv.DeleteLocalRef (native_placementId);
                global::System.GC.KeepAlive (context);
                global::System.GC.KeepAlive (adSize);
                global::System.GC.KeepAlive (callback);
            }
        }

        /// <summary>
        /// The delegate is cached once per process and returned on every later lookup, so
        /// registration never builds a second one.
        /// </summary>
        static Delegate cb_destroyAd;
        /// <summary>
        /// The Register attribute on DestroyAd names this method. The runtime calls it to obtain
        /// the native entry point when a managed type overrides destroyAd.
        /// </summary>
        static Delegate GetDestroyAdHandler ()
        {
            if (cb_destroyAd == null)
                cb_destroyAd = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_DestroyAd));
            return cb_destroyAd;
        }

        /// <summary>
        /// Java-to-managed entry: finds the managed peer for the Java this without taking ownership
        /// of the reference, then calls DestroyAd virtually so an override runs.
        /// </summary>
        static void n_DestroyAd (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.DestroyAd ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaBanner']/method[@name='destroyAd' and count(parameter)=0]"
        [Register ("destroyAd", "()V", "GetDestroyAdHandler")]
        public virtual unsafe void DestroyAd ()
        {
            // Takes no arguments, so a null argument pointer is passed.
            _members.InstanceMethods.InvokeVirtualVoidMethod ("destroyAd.()V", this, null);
        }

        /// <summary>
        /// Same caching scheme as cb_destroyAd, for the one-boolean disableLifeCycleManagement.
        /// </summary>
        static Delegate cb_disableLifeCycleManagement_Z;
        static Delegate GetDisableLifeCycleManagement_ZHandler ()
        {
            if (cb_disableLifeCycleManagement_Z == null)
                cb_disableLifeCycleManagement_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_DisableLifeCycleManagement_Z));
            return cb_disableLifeCycleManagement_Z;
        }

        static void n_DisableLifeCycleManagement_Z (IntPtr jnienv, IntPtr native__this, bool disable)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The JNI boolean arrives already marshalled as a C# bool and is passed straight
            // through.
            __this.DisableLifeCycleManagement (disable);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaBanner']/method[@name='disableLifeCycleManagement' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register ("disableLifeCycleManagement", "(Z)V", "GetDisableLifeCycleManagement_ZHandler")]
        public virtual unsafe void DisableLifeCycleManagement (bool disable)
        {
            // A one-slot stack buffer holds the boolean as a JNI Z argument and is freed when the
            // method returns.
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (disable);
            _members.InstanceMethods.InvokeVirtualVoidMethod ("disableLifeCycleManagement.(Z)V", this, __args);
        }

        static Delegate cb_finishAd;
        static Delegate GetFinishAdHandler ()
        {
            if (cb_finishAd == null)
                cb_finishAd = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_FinishAd));
            return cb_finishAd;
        }

        /// <summary>
        /// Callback for finishAd, resolved and dispatched the same way as n_DestroyAd.
        /// </summary>
        static void n_FinishAd (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.FinishAd ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaBanner']/method[@name='finishAd' and count(parameter)=0]"
        [Register ("finishAd", "()V", "GetFinishAdHandler")]
        public virtual unsafe void FinishAd ()
        {
            // Calls finishAd with no arguments on the Java object.
            _members.InstanceMethods.InvokeVirtualVoidMethod ("finishAd.()V", this, null);
        }

        static Delegate cb_loadAdInternal;
        static Delegate GetLoadAdInternalHandler ()
        {
            if (cb_loadAdInternal == null)
                cb_loadAdInternal = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_LoadAdInternal));
            return cb_loadAdInternal;
        }

        /// <summary>
        /// Callback that lets Java's own calls to loadAdInternal reach a managed override.
        /// </summary>
        static void n_LoadAdInternal (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.LoadAdInternal ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaBanner']/method[@name='loadAdInternal' and count(parameter)=0]"
        [Register ("loadAdInternal", "()V", "GetLoadAdInternalHandler")]
        protected virtual unsafe void LoadAdInternal ()
        {
            // Protected, so only this class and its subclasses can start this Java call.
            _members.InstanceMethods.InvokeVirtualVoidMethod ("loadAdInternal.()V", this, null);
        }

        static Delegate cb_renderAd;
        static Delegate GetRenderAdHandler ()
        {
            if (cb_renderAd == null)
                cb_renderAd = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_RenderAd));
            return cb_renderAd;
        }

        /// <summary>
        /// Routes Java calls of renderAd into any managed override.
        /// </summary>
        static void n_RenderAd (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.RenderAd ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaBanner']/method[@name='renderAd' and count(parameter)=0]"
        [Register ("renderAd", "()V", "GetRenderAdHandler")]
        public virtual unsafe void RenderAd ()
        {
            // Calls renderAd on the Java object with no arguments.
            _members.InstanceMethods.InvokeVirtualVoidMethod ("renderAd.()V", this, null);
        }

        static Delegate cb_setAdVisibility_Z;
        static Delegate GetSetAdVisibility_ZHandler ()
        {
            if (cb_setAdVisibility_Z == null)
                cb_setAdVisibility_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetAdVisibility_Z));
            return cb_setAdVisibility_Z;
        }

        /// <summary>
        /// Carries the visible flag from Java into a managed SetAdVisibility override.
        /// </summary>
        static void n_SetAdVisibility_Z (IntPtr jnienv, IntPtr native__this, bool visible)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaBanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetAdVisibility (visible);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='ZentezaBanner']/method[@name='setAdVisibility' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register ("setAdVisibility", "(Z)V", "GetSetAdVisibility_ZHandler")]
        public virtual unsafe void SetAdVisibility (bool visible)
        {
            // The visible flag is packed as the single Z argument matching the (Z)V signature.
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (visible);
            _members.InstanceMethods.InvokeVirtualVoidMethod ("setAdVisibility.(Z)V", this, __args);
        }
    }
}
