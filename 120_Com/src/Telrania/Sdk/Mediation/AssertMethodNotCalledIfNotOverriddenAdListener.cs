/*
 * Exposes a Java ad listener class to .NET as a class that managed code can subclass. Calls from
 * .NET to Java go through the shared static _members, which looks up JNI methods by
 * "name.signature" strings and caches them. Calls from Java back into .NET go through the cb_
 * delegates, which are built on first use by the handler methods named in each Register attribute
 * and wrap the static n_ entry points. Every JNI class and signature string must match the Java
 * class exactly. Object and string arguments are kept alive or freed in finally blocks, so each
 * handle stays valid for exactly one call.
 */
using System;
using Android.Runtime;
using Com.Telrania.Sdk.Common.Proguard;
using Java.Interop;
using Java.Lang;

namespace Com.Telrania.Sdk.Mediation
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='AssertMethodNotCalledIfNotOverriddenAdListener']"
    [global::Android.Runtime.RegisterAttribute("com/telrania/sdk/mediation/AssertMethodNotCalledIfNotOverriddenAdListener", DoNotGenerateAcw=true)]
    public class AssertMethodNotCalledIfNotOverriddenAdListener : global::Java.Lang.Object, global::Com.Telrania.Sdk.Mediation.IAdListener, global::Com.Telrania.Sdk.Common.Proguard.IKeepMethods
    {
        /// <summary>
        /// Binds this managed type to the Java class by its slash-separated JNI name, and records
        /// typeof(AssertMethodNotCalledIfNotOverriddenAdListener) as the managed peer type. Every
        /// constructor and method lookup below resolves against this one class.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/telrania/sdk/mediation/AssertMethodNotCalledIfNotOverriddenAdListener", typeof (AssertMethodNotCalledIfNotOverriddenAdListener));

        /// <summary>
        /// Raw JNI handle of the Java class, shared by all instances; it is the same value that
        /// ThresholdClass returns.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Returning the shared _members makes the base Java.Lang.Object look up methods in this
        /// class's cache instead of a base class's cache.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType mark this class as the dispatch boundary. When an
        /// instance is a managed subclass, the wrapper methods below call this Java class's
        /// implementation nonvirtually. A C# override that calls base then reaches Java instead of
        /// looping back into itself.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// The Java.Interop runtime compares an instance's GetType() with this managed peer type to
        /// choose between a virtual and a nonvirtual Java call.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The runtime calls this to wrap a Java object that already exists. The transfer value
        /// says whether the wrapper takes over the JNI reference or leaves it with the caller.
        /// </summary>
        protected AssertMethodNotCalledIfNotOverriddenAdListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='AssertMethodNotCalledIfNotOverriddenAdListener']/constructor[@name='AssertMethodNotCalledIfNotOverriddenAdListener' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public unsafe AssertMethodNotCalledIfNotOverriddenAdListener ()
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero Handle means the Java object already exists, for example when Java
            // created it and the runtime is now building its managed peer. Creating a second Java
            // object here must be skipped.
            if (Handle != IntPtr.Zero)
                return;

            // StartCreateInstance allocates the Java object for GetType(), not for this base
            // class, so a managed subclass gets an instance of its own Java type.
            var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
            // The handle is set before FinishCreateInstance runs the Java constructor, so any
            // callback the constructor makes can already find this managed peer. TransferLocalRef
            // hands ownership of the local reference to this object.
            SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
        }

        /// <summary>
        /// Built once and then reused for every registration; it stays null until the runtime first
        /// asks for the onClicked handler.
        /// </summary>
        static Delegate cb_onClicked;
        /// <summary>
        /// The Register attribute on OnClicked names this method. The runtime calls it when it
        /// registers native methods for a managed subclass, and the returned delegate sends Java's
        /// onClicked to n_OnClicked. JNINativeWrapper.CreateDelegate wraps the call so that managed
        /// exceptions are marshaled instead of escaping into native code.
        /// </summary>
        static Delegate GetOnClickedHandler ()
        {
            if (cb_onClicked == null)
                cb_onClicked = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_OnClicked));
            return cb_onClicked;
        }

        /// <summary>
        /// Java calls this entry point, passing the raw JNI environment and the raw reference to
        /// the receiving object.
        /// </summary>
        static void n_OnClicked (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer finds or creates the managed peer without taking ownership of the
            // local reference; JNI frees that reference when the native call returns.
            var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AssertMethodNotCalledIfNotOverriddenAdListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // This virtual call runs the subclass override if there is one. Without an override it
            // reaches OnClicked below, which calls the Java implementation.
            __this.OnClicked ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='AssertMethodNotCalledIfNotOverriddenAdListener']/method[@name='onClicked' and count(parameter)=0]"
        [Register ("onClicked", "()V", "GetOnClickedHandler")]
        public virtual unsafe void OnClicked ()
        {
            // The null argument pointer matches the ()V signature, which takes no arguments.
            _members.InstanceMethods.InvokeVirtualVoidMethod ("onClicked.()V", this, null);
        }

        static Delegate cb_onClosed;
        static Delegate GetOnClosedHandler ()
        {
            // Uses the same lazy, build-once pattern as the onClicked handler, here wrapping
            // n_OnClosed.
            if (cb_onClosed == null)
                cb_onClosed = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_OnClosed));
            return cb_onClosed;
        }

        static void n_OnClosed (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AssertMethodNotCalledIfNotOverriddenAdListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Runs the managed override of OnClosed; if there is none, OnClosed forwards to Java.
            __this.OnClosed ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='AssertMethodNotCalledIfNotOverriddenAdListener']/method[@name='onClosed' and count(parameter)=0]"
        [Register ("onClosed", "()V", "GetOnClosedHandler")]
        public virtual unsafe void OnClosed ()
        {
            // Calls Java's onClosed virtually, or nonvirtually for a managed subclass, as the
            // threshold properties decide.
            _members.InstanceMethods.InvokeVirtualVoidMethod ("onClosed.()V", this, null);
        }

        static Delegate cb_onFailedToLoad_Lcom_telrania_sdk_mediation_AdError_;
        static Delegate GetOnFailedToLoad_Lcom_telrania_sdk_mediation_AdError_Handler ()
        {
            // _JniMarshal_PPL_V fits a native signature that takes the environment, the receiver
            // and one object reference, and returns void.
            if (cb_onFailedToLoad_Lcom_telrania_sdk_mediation_AdError_ == null)
                cb_onFailedToLoad_Lcom_telrania_sdk_mediation_AdError_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_OnFailedToLoad_Lcom_telrania_sdk_mediation_AdError_));
            return cb_onFailedToLoad_Lcom_telrania_sdk_mediation_AdError_;
        }

        static void n_OnFailedToLoad_Lcom_telrania_sdk_mediation_AdError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AssertMethodNotCalledIfNotOverriddenAdListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The AdError argument is also wrapped with DoNotTransfer; a null Java reference gives
            // a null p0.
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AdError> (native_p0, JniHandleOwnership.DoNotTransfer);
            // Runs the managed override of OnFailedToLoad with the wrapped error object.
            __this.OnFailedToLoad (p0);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='AssertMethodNotCalledIfNotOverriddenAdListener']/method[@name='onFailedToLoad' and count(parameter)=1 and parameter[1][@type='com.telrania.sdk.mediation.AdError']]"
        [Register ("onFailedToLoad", "(Lcom/telrania/sdk/mediation/AdError;)V", "GetOnFailedToLoad_Lcom_telrania_sdk_mediation_AdError_Handler")]
        public virtual unsafe void OnFailedToLoad (global::Com.Telrania.Sdk.Mediation.AdError p0)
        {
            try {
                // One stack slot holds the single JNI argument; stack memory needs no cleanup
                // after the call.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null p0 is passed as IntPtr.Zero, which Java receives as null.
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("onFailedToLoad.(Lcom/telrania/sdk/mediation/AdError;)V", this, __args);
            } finally {
                // Keeps p0 reachable until the Java call returns, so its finalizer cannot release
                // the handle that the argument slot still holds.
                GC.KeepAlive (p0);
            }
        }

        static Delegate cb_onFailedToShow_Lcom_telrania_sdk_mediation_AdError_;
        static Delegate GetOnFailedToShow_Lcom_telrania_sdk_mediation_AdError_Handler ()
        {
            // Uses the same lazy pattern, wrapping the entry point for onFailedToShow, whose one
            // object parameter is an AdError.
            if (cb_onFailedToShow_Lcom_telrania_sdk_mediation_AdError_ == null)
                cb_onFailedToShow_Lcom_telrania_sdk_mediation_AdError_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_OnFailedToShow_Lcom_telrania_sdk_mediation_AdError_));
            return cb_onFailedToShow_Lcom_telrania_sdk_mediation_AdError_;
        }

        static void n_OnFailedToShow_Lcom_telrania_sdk_mediation_AdError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AssertMethodNotCalledIfNotOverriddenAdListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the incoming AdError reference without taking ownership; a null reference
            // gives a null p0.
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AdError> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnFailedToShow (p0);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='AssertMethodNotCalledIfNotOverriddenAdListener']/method[@name='onFailedToShow' and count(parameter)=1 and parameter[1][@type='com.telrania.sdk.mediation.AdError']]"
        [Register ("onFailedToShow", "(Lcom/telrania/sdk/mediation/AdError;)V", "GetOnFailedToShow_Lcom_telrania_sdk_mediation_AdError_Handler")]
        public virtual unsafe void OnFailedToShow (global::Com.Telrania.Sdk.Mediation.AdError p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null error is sent to Java as a null reference.
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("onFailedToShow.(Lcom/telrania/sdk/mediation/AdError;)V", this, __args);
            } finally {
                // Keeps the wrapper alive until Java has finished with its handle.
                GC.KeepAlive (p0);
            }
        }

        static Delegate cb_onImpression;
        static Delegate GetOnImpressionHandler ()
        {
            // Uses the same lazy pattern for onImpression, which takes no arguments.
            if (cb_onImpression == null)
                cb_onImpression = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_OnImpression));
            return cb_onImpression;
        }

        static void n_OnImpression (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AssertMethodNotCalledIfNotOverriddenAdListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Runs the managed override, or else the Java forwarding in OnImpression.
            __this.OnImpression ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='AssertMethodNotCalledIfNotOverriddenAdListener']/method[@name='onImpression' and count(parameter)=0]"
        [Register ("onImpression", "()V", "GetOnImpressionHandler")]
        public virtual unsafe void OnImpression ()
        {
            // Takes no arguments, so no argument slots are set up.
            _members.InstanceMethods.InvokeVirtualVoidMethod ("onImpression.()V", this, null);
        }

        static Delegate cb_onLoaded_Ljava_lang_String_;
        static Delegate GetOnLoaded_Ljava_lang_String_Handler ()
        {
            // Uses the same lazy pattern for onLoaded; its one argument is a Java string
            // reference.
            if (cb_onLoaded_Ljava_lang_String_ == null)
                cb_onLoaded_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_OnLoaded_Ljava_lang_String_));
            return cb_onLoaded_Ljava_lang_String_;
        }

        static void n_OnLoaded_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AssertMethodNotCalledIfNotOverriddenAdListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // JNIEnv.GetString copies the Java string into a .NET string. DoNotTransfer leaves the
            // local reference for JNI to free.
            var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnLoaded (p0);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='AssertMethodNotCalledIfNotOverriddenAdListener']/method[@name='onLoaded' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("onLoaded", "(Ljava/lang/String;)V", "GetOnLoaded_Ljava_lang_String_Handler")]
        public virtual unsafe void OnLoaded (string p0)
        {
            // Creates a new Java string as a local reference that this method owns for the length
            // of the call.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("onLoaded.(Ljava/lang/String;)V", this, __args);
            } finally {
                // Deleting the local reference in finally frees it even if the Java call throws.
                // Without this, each call from a long-running native thread would use up another
                // slot in that thread's local reference table.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static Delegate cb_onNoLongerAvailable;
        static Delegate GetOnNoLongerAvailableHandler ()
        {
            // Uses the same lazy pattern for onNoLongerAvailable, which takes no arguments.
            if (cb_onNoLongerAvailable == null)
                cb_onNoLongerAvailable = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_OnNoLongerAvailable));
            return cb_onNoLongerAvailable;
        }

        static void n_OnNoLongerAvailable (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AssertMethodNotCalledIfNotOverriddenAdListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnNoLongerAvailable ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='AssertMethodNotCalledIfNotOverriddenAdListener']/method[@name='onNoLongerAvailable' and count(parameter)=0]"
        [Register ("onNoLongerAvailable", "()V", "GetOnNoLongerAvailableHandler")]
        public virtual unsafe void OnNoLongerAvailable ()
        {
            // Forwards to Java's onNoLongerAvailable with no arguments.
            _members.InstanceMethods.InvokeVirtualVoidMethod ("onNoLongerAvailable.()V", this, null);
        }

        static Delegate cb_onOpened;
        static Delegate GetOnOpenedHandler ()
        {
            // Uses the same lazy pattern for onOpened.
            if (cb_onOpened == null)
                cb_onOpened = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_OnOpened));
            return cb_onOpened;
        }

        static void n_OnOpened (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AssertMethodNotCalledIfNotOverriddenAdListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnOpened ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='AssertMethodNotCalledIfNotOverriddenAdListener']/method[@name='onOpened' and count(parameter)=0]"
        [Register ("onOpened", "()V", "GetOnOpenedHandler")]
        public virtual unsafe void OnOpened ()
        {
            // Forwards to Java's onOpened with no arguments.
            _members.InstanceMethods.InvokeVirtualVoidMethod ("onOpened.()V", this, null);
        }

        static Delegate cb_onRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_;
        static Delegate GetOnRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_Handler ()
        {
            // Uses the same lazy pattern for onRewardedVideoCompleted, whose one object parameter
            // is a Reward.
            if (cb_onRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_ == null)
                cb_onRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_OnRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_));
            return cb_onRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_;
        }

        static void n_OnRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.AssertMethodNotCalledIfNotOverriddenAdListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the incoming Reward reference without taking ownership; a null reference gives
            // a null p0.
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.Reward> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnRewardedVideoCompleted (p0);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='AssertMethodNotCalledIfNotOverriddenAdListener']/method[@name='onRewardedVideoCompleted' and count(parameter)=1 and parameter[1][@type='com.telrania.sdk.mediation.Reward']]"
        [Register ("onRewardedVideoCompleted", "(Lcom/telrania/sdk/mediation/Reward;)V", "GetOnRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_Handler")]
        public virtual unsafe void OnRewardedVideoCompleted (global::Com.Telrania.Sdk.Mediation.Reward p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null reward is sent to Java as a null reference.
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("onRewardedVideoCompleted.(Lcom/telrania/sdk/mediation/Reward;)V", this, __args);
            } finally {
                // Keeps the Reward wrapper reachable until Java returns, so its handle stays valid
                // throughout the call.
                GC.KeepAlive (p0);
            }
        }

    }
}
