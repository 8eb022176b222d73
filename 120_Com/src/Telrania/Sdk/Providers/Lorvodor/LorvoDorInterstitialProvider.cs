/*
 * Exposes a Java interstitial ad provider class to managed code as a managed peer, with calls
 * running in both directions through JNI. Each Java method has a public virtual member that
 * forwards the call to Java using a name-and-signature key. Each also has a static n_ callback
 * that Java invokes when a managed subclass overrides that member. The Register attribute on each
 * member names a static handler getter, which builds the callback delegate on first use and caches
 * it in one static field per method. Argument handles made for a call are released, and managed
 * arguments kept alive, in finally blocks, so this holds even when the call throws.
 */
using System;
using Com.Telrania.Sdk.Common.Proguard;
using Com.Telrania.Sdk.Mediation;
using Java.Interop;
using Android.Runtime;

namespace Com.Telrania.Sdk.Providers.Lorvodor
{
    /// <summary>
    /// Binds this type to the Java class path given here. DoNotGenerateAcw tells the build not to
    /// produce a Java wrapper class for it, so the existing Java class is used as it is.
    /// </summary>
    [global::Android.Runtime.Register("com/telrania/sdk/providers/lorvodor/LorvoDorInterstitialProvider", DoNotGenerateAcw = true)]
    public class LorvoDorInterstitialProvider : global::Java.Lang.Object, IKeepMethods
    {
        /// <summary>
        /// Shared lookup table for the Java class and its method IDs. Every property and method
        /// below resolves its JNI method through it by the combined name-and-signature key, so each
        /// key string must match the Java declaration exactly or the lookup fails when the call is
        /// made.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/telrania/sdk/providers/lorvodor/LorvoDorInterstitialProvider", typeof(LorvoDorInterstitialProvider));

        /// <summary>
        /// Cached callback delegates, one per Java method. Each stays null until Java first asks
        /// for the matching handler, is then filled by its handler getter, and is reused afterward.
        /// </summary>
        static Delegate cb_getAdType;
        static Delegate cb_getBidderToken;
        static Delegate cb_getName;
        static Delegate cb_destroy;
        static Delegate cb_load_Landroid_content_Context_Ljava_lang_String_;
        static Delegate cb_onClicked;
        static Delegate cb_onClosed;
        static Delegate cb_onFailedToLoad_Lcom_telrania_sdk_mediation_AdError_;
        static Delegate cb_onFailedToLoad_Lcom_telrania_sdk_mediation_AdError_Ljava_lang_String_;
        static Delegate cb_onFailedToShow_Lcom_telrania_sdk_mediation_AdError_;
        static Delegate cb_onFailedToShow_Lcom_telrania_sdk_mediation_AdError_Ljava_lang_String_;
        static Delegate cb_onImpression;
        static Delegate cb_onLoaded_Ljava_lang_String_;
        static Delegate cb_onNoLongerAvailable;
        static Delegate cb_onOpened;
        static Delegate cb_onRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_;
        static Delegate cb_setListener_Lcom_telrania_sdk_mediation_AdListener_;
        static Delegate cb_showAd_Landroid_content_Context_;

        /// <summary>
        /// Raw JNI class handle of the bound Java class, read from the shared member table.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Hands the runtime the shared member table, so the base-class invocation helpers resolve
        /// methods against this Java class.
        /// </summary>
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// The Java class and managed type the runtime compares with an instance's actual type when
        /// deciding how to dispatch calls on it.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Managed counterpart of ThresholdClass, taken from the same member table so the two
        /// always describe the same binding.
        /// </summary>
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java object handle. The transfer value says whether this peer takes
        /// over the passed reference or makes its own; the runtime uses this constructor when it
        /// needs a peer for a Java instance.
        /// </summary>
        protected LorvoDorInterstitialProvider(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Lazily builds the delegate Java calls for getAdType. The Register attribute on AdType
        /// refers to this method by name, so renaming it breaks native registration.
        /// </summary>
        static Delegate GetGetAdTypeHandler()
        {
            if (cb_getAdType == null)
                cb_getAdType = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetAdType));
            return cb_getAdType;
        }

        /// <summary>
        /// Entry point from Java: resolves the managed peer for the Java this-reference without
        /// taking ownership of it, then reads AdType, which may be a managed override.
        /// </summary>
        static IntPtr n_GetAdType(IntPtr jnienv, IntPtr native__this)
        {
            var self = global::Java.Lang.Object.GetObject<LorvoDorInterstitialProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The AdType peer's handle is returned as a local reference, which is what a JNI
            // method returning an object must hand back to its Java caller.
            return JNIEnv.ToLocalJniHandle(self.AdType);
        }

        /// <summary>
        /// Reads the ad type by calling the Java getAdType method. A managed subclass can override
        /// this, and Java then reaches the override through n_GetAdType.
        /// </summary>
        public virtual unsafe Com.Telrania.Sdk.Mediation.AdType AdType
        {
            [Register("getAdType", "()Lcom/telrania/sdk/mediation/AdType;", "GetGetAdTypeHandler")]
            get
            {
                var result = _members.InstanceMethods.InvokeVirtualObjectMethod("getAdType.()Lcom/telrania/sdk/mediation/AdType;", this, null);
                // TransferLocalRef gives the returned local reference to the peer lookup, which
                // takes ownership of it, so a call does not leave a stray local reference behind.
                return global::Java.Lang.Object.GetObject<Com.Telrania.Sdk.Mediation.AdType>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Cached handler for getBidderToken, built on first request by the same pattern as the ad
        /// type handler.
        /// </summary>
        static Delegate GetGetBidderTokenHandler()
        {
            if (cb_getBidderToken == null)
                cb_getBidderToken = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetBidderToken));
            return cb_getBidderToken;
        }

        /// <summary>
        /// Callback Java uses for getBidderToken on a managed peer: it reads the managed
        /// BidderToken and converts it to a Java string.
        /// </summary>
        static IntPtr n_GetBidderToken(IntPtr jnienv, IntPtr native__this)
        {
            var self = global::Java.Lang.Object.GetObject<LorvoDorInterstitialProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewString creates a new Java string reference, which becomes the value the Java
            // caller receives.
            return JNIEnv.NewString(self.BidderToken);
        }

        public virtual unsafe string BidderToken
        {
            [Register("getBidderToken", "()Ljava/lang/String;", "GetGetBidderTokenHandler")]
            get
            {
                var result = _members.InstanceMethods.InvokeVirtualObjectMethod("getBidderToken.()Ljava/lang/String;", this, null);
                // The Java string result is copied into a managed string, and TransferLocalRef
                // makes the conversion take ownership of the local reference.
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Handler getter for getName, registered by name on the Name property below.
        /// </summary>
        static Delegate GetGetNameHandler()
        {
            if (cb_getName == null)
                cb_getName = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetName));
            return cb_getName;
        }

        /// <summary>
        /// Called from Java for getName: maps the Java this-reference to its managed peer and
        /// returns Name as a fresh Java string.
        /// </summary>
        static IntPtr n_GetName(IntPtr jnienv, IntPtr native__this)
        {
            var self = global::Java.Lang.Object.GetObject<LorvoDorInterstitialProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(self.Name);
        }

        /// <summary>
        /// Provider name read from the Java getName method, converted along the same string path as
        /// BidderToken.
        /// </summary>
        public virtual unsafe string Name
        {
            [Register("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
            get
            {
                var result = _members.InstanceMethods.InvokeVirtualObjectMethod("getName.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Builds the callback delegate for destroy, which takes no arguments and returns nothing,
        /// once and reuses it afterward.
        /// </summary>
        static Delegate GetDestroyHandler()
        {
            if (cb_destroy == null)
                cb_destroy = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_Destroy));
            return cb_destroy;
        }

        /// <summary>
        /// Java-side destroy calls land here and are forwarded to the managed Destroy, so an
        /// override also sees destroy requests made from Java.
        /// </summary>
        static void n_Destroy(IntPtr jnienv, IntPtr native__this)
        {
            var self = global::Java.Lang.Object.GetObject<LorvoDorInterstitialProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            self.Destroy();
        }

        /// <summary>
        /// Calls the Java destroy method with no arguments. The managed peer itself is not disposed
        /// here.
        /// </summary>
        [Register("destroy", "()V", "GetDestroyHandler")]
        public virtual unsafe void Destroy()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("destroy.()V", this, null);
        }

        /// <summary>
        /// Handler for load, whose delegate takes two object handles after the environment and this
        /// pointers.
        /// </summary>
        static Delegate GetLoad_Landroid_content_Context_Ljava_lang_String_Handler()
        {
            if (cb_load_Landroid_content_Context_Ljava_lang_String_ == null)
                cb_load_Landroid_content_Context_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_V(n_Load_Landroid_content_Context_Ljava_lang_String_));
            return cb_load_Landroid_content_Context_Ljava_lang_String_;
        }

        /// <summary>
        /// Unwraps both Java arguments without taking ownership, since Java still holds the
        /// references it passed in, then forwards them to the managed Load.
        /// </summary>
        static void n_Load_Landroid_content_Context_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            var self = global::Java.Lang.Object.GetObject<LorvoDorInterstitialProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The context handle is wrapped as a managed Context peer so that an override receives
            // a normal managed object.
            var context = global::Java.Lang.Object.GetObject<global::Android.Content.Context>(native_p0, JniHandleOwnership.DoNotTransfer);
            // The string handle is copied into a managed string with DoNotTransfer, leaving Java's
            // reference for Java to release.
            var text = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
            self.Load(context, text);
        }

        /// <summary>
        /// Starts loading through the Java load method with a context and a string argument.
        /// </summary>
        [Register("load", "(Landroid/content/Context;Ljava/lang/String;)V", "GetLoad_Landroid_content_Context_Ljava_lang_String_Handler")]
        public virtual unsafe void Load(global::Android.Content.Context p0, string p1)
        {
            // The managed string is turned into a Java local reference before the call because JNI
            // arguments must be handles. It is created outside the try, so the finally only frees
            // a handle that was actually made.
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                // The argument block lives on the stack for this call only, which is why the
                // method is unsafe. The slot order must match the Java parameter order.
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                // A null context is sent as a zero handle instead of reading Handle from a null
                // reference.
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                args[1] = new JniArgumentValue(native_p1);
                _members.InstanceMethods.InvokeVirtualVoidMethod("load.(Landroid/content/Context;Ljava/lang/String;)V", this, args);
            }
            finally
            {
                // Frees the Java string created above, so repeated loads do not fill the local
                // reference table.
                JNIEnv.DeleteLocalRef(native_p1);
                // Keeps the context peer reachable until the JNI call has returned, so its handle
                // stays valid while Java uses it.
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Handler getter for the onClicked notification.
        /// </summary>
        static Delegate GetOnClickedHandler()
        {
            if (cb_onClicked == null)
                cb_onClicked = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnClicked));
            return cb_onClicked;
        }

        /// <summary>
        /// Routes a Java onClicked call to the managed OnClicked, so a subclass can react to
        /// clicks.
        /// </summary>
        static void n_OnClicked(IntPtr jnienv, IntPtr native__this)
        {
            var self = global::Java.Lang.Object.GetObject<LorvoDorInterstitialProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            self.OnClicked();
        }

        /// <summary>
        /// Forwards a click notification to the Java onClicked method.
        /// </summary>
        [Register("onClicked", "()V", "GetOnClickedHandler")]
        public virtual unsafe void OnClicked()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("onClicked.()V", this, null);
        }

        /// <summary>
        /// Handler getter for onClosed, built the first time it is requested.
        /// </summary>
        static Delegate GetOnClosedHandler()
        {
            if (cb_onClosed == null)
                cb_onClosed = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnClosed));
            return cb_onClosed;
        }

        /// <summary>
        /// Forwards Java's onClosed call to the managed peer.
        /// </summary>
        static void n_OnClosed(IntPtr jnienv, IntPtr native__this)
        {
            var self = global::Java.Lang.Object.GetObject<LorvoDorInterstitialProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            self.OnClosed();
        }

        [Register("onClosed", "()V", "GetOnClosedHandler")]
        public virtual unsafe void OnClosed()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("onClosed.()V", this, null);
        }

        /// <summary>
        /// Handler for the one-argument onFailedToLoad overload. The two-argument overload needs
        /// its own delegate and field because JNI identifies methods by their full signature.
        /// </summary>
        static Delegate GetOnFailedToLoad_Lcom_telrania_sdk_mediation_AdError_Handler()
        {
            if (cb_onFailedToLoad_Lcom_telrania_sdk_mediation_AdError_ == null)
                cb_onFailedToLoad_Lcom_telrania_sdk_mediation_AdError_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_OnFailedToLoad_Lcom_telrania_sdk_mediation_AdError_));
            return cb_onFailedToLoad_Lcom_telrania_sdk_mediation_AdError_;
        }

        static void n_OnFailedToLoad_Lcom_telrania_sdk_mediation_AdError_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var self = global::Java.Lang.Object.GetObject<LorvoDorInterstitialProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The error object is wrapped as a managed AdError peer without taking over Java's
            // reference.
            var error = global::Java.Lang.Object.GetObject<AdError>(native_p0, JniHandleOwnership.DoNotTransfer);
            self.OnFailedToLoad(error);
        }

        /// <summary>
        /// Reports a load failure to the Java method, passing only an error object.
        /// </summary>
        [Register("onFailedToLoad", "(Lcom/telrania/sdk/mediation/AdError;)V", "GetOnFailedToLoad_Lcom_telrania_sdk_mediation_AdError_Handler")]
        public virtual unsafe void OnFailedToLoad(AdError p0)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null error is sent as a zero handle.
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("onFailedToLoad.(Lcom/telrania/sdk/mediation/AdError;)V", this, args);
            }
            finally
            {
                // Keeps the error peer reachable until the JNI call returns, so its handle is not
                // released during the call.
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Handler for the onFailedToLoad overload that also carries a string.
        /// </summary>
        static Delegate GetOnFailedToLoad_Lcom_telrania_sdk_mediation_AdError_Ljava_lang_String_Handler()
        {
            if (cb_onFailedToLoad_Lcom_telrania_sdk_mediation_AdError_Ljava_lang_String_ == null)
                cb_onFailedToLoad_Lcom_telrania_sdk_mediation_AdError_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_V(n_OnFailedToLoad_Lcom_telrania_sdk_mediation_AdError_Ljava_lang_String_));
            return cb_onFailedToLoad_Lcom_telrania_sdk_mediation_AdError_Ljava_lang_String_;
        }

        /// <summary>
        /// Unwraps the error and the string, then forwards both to the two-argument managed
        /// overload.
        /// </summary>
        static void n_OnFailedToLoad_Lcom_telrania_sdk_mediation_AdError_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            var self = global::Java.Lang.Object.GetObject<LorvoDorInterstitialProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var error = global::Java.Lang.Object.GetObject<AdError>(native_p0, JniHandleOwnership.DoNotTransfer);
            var text = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
            self.OnFailedToLoad(error, text);
        }

        [Register("onFailedToLoad", "(Lcom/telrania/sdk/mediation/AdError;Ljava/lang/String;)V", "GetOnFailedToLoad_Lcom_telrania_sdk_mediation_AdError_Ljava_lang_String_Handler")]
        public virtual unsafe void OnFailedToLoad(AdError p0, string p1)
        {
            // The message string gets its own Java local reference, which is released in the
            // finally after the call.
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                args[1] = new JniArgumentValue(native_p1);
                _members.InstanceMethods.InvokeVirtualVoidMethod("onFailedToLoad.(Lcom/telrania/sdk/mediation/AdError;Ljava/lang/String;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Handler for the one-argument onFailedToShow overload.
        /// </summary>
        static Delegate GetOnFailedToShow_Lcom_telrania_sdk_mediation_AdError_Handler()
        {
            if (cb_onFailedToShow_Lcom_telrania_sdk_mediation_AdError_ == null)
                cb_onFailedToShow_Lcom_telrania_sdk_mediation_AdError_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_OnFailedToShow_Lcom_telrania_sdk_mediation_AdError_));
            return cb_onFailedToShow_Lcom_telrania_sdk_mediation_AdError_;
        }

        /// <summary>
        /// Wraps the Java error without ownership and forwards it to the one-argument managed
        /// OnFailedToShow.
        /// </summary>
        static void n_OnFailedToShow_Lcom_telrania_sdk_mediation_AdError_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var self = global::Java.Lang.Object.GetObject<LorvoDorInterstitialProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var error = global::Java.Lang.Object.GetObject<AdError>(native_p0, JniHandleOwnership.DoNotTransfer);
            self.OnFailedToShow(error);
        }

        /// <summary>
        /// Reports a show failure with an error object only, following the same steps as the
        /// one-argument load failure.
        /// </summary>
        [Register("onFailedToShow", "(Lcom/telrania/sdk/mediation/AdError;)V", "GetOnFailedToShow_Lcom_telrania_sdk_mediation_AdError_Handler")]
        public virtual unsafe void OnFailedToShow(AdError p0)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("onFailedToShow.(Lcom/telrania/sdk/mediation/AdError;)V", this, args);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Handler for the onFailedToShow overload that takes an extra string.
        /// </summary>
        static Delegate GetOnFailedToShow_Lcom_telrania_sdk_mediation_AdError_Ljava_lang_String_Handler()
        {
            if (cb_onFailedToShow_Lcom_telrania_sdk_mediation_AdError_Ljava_lang_String_ == null)
                cb_onFailedToShow_Lcom_telrania_sdk_mediation_AdError_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_V(n_OnFailedToShow_Lcom_telrania_sdk_mediation_AdError_Ljava_lang_String_));
            return cb_onFailedToShow_Lcom_telrania_sdk_mediation_AdError_Ljava_lang_String_;
        }

        /// <summary>
        /// Unwraps the error and the string, then calls the two-argument managed overload.
        /// </summary>
        static void n_OnFailedToShow_Lcom_telrania_sdk_mediation_AdError_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            var self = global::Java.Lang.Object.GetObject<LorvoDorInterstitialProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var error = global::Java.Lang.Object.GetObject<AdError>(native_p0, JniHandleOwnership.DoNotTransfer);
            var text = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
            self.OnFailedToShow(error, text);
        }

        /// <summary>
        /// Two-argument show failure: the string is converted before the call and freed afterward,
        /// and the error peer is kept alive until the call ends.
        /// </summary>
        [Register("onFailedToShow", "(Lcom/telrania/sdk/mediation/AdError;Ljava/lang/String;)V", "GetOnFailedToShow_Lcom_telrania_sdk_mediation_AdError_Ljava_lang_String_Handler")]
        public virtual unsafe void OnFailedToShow(AdError p0, string p1)
        {
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                args[1] = new JniArgumentValue(native_p1);
                _members.InstanceMethods.InvokeVirtualVoidMethod("onFailedToShow.(Lcom/telrania/sdk/mediation/AdError;Ljava/lang/String;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Handler getter for onImpression.
        /// </summary>
        static Delegate GetOnImpressionHandler()
        {
            if (cb_onImpression == null)
                cb_onImpression = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnImpression));
            return cb_onImpression;
        }

        /// <summary>
        /// Impression notifications from Java reach the managed OnImpression here.
        /// </summary>
        static void n_OnImpression(IntPtr jnienv, IntPtr native__this)
        {
            var self = global::Java.Lang.Object.GetObject<LorvoDorInterstitialProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            self.OnImpression();
        }

        [Register("onImpression", "()V", "GetOnImpressionHandler")]
        public virtual unsafe void OnImpression()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("onImpression.()V", this, null);
        }

        /// <summary>
        /// Handler for onLoaded, which takes one string argument.
        /// </summary>
        static Delegate GetOnLoaded_Ljava_lang_String_Handler()
        {
            if (cb_onLoaded_Ljava_lang_String_ == null)
                cb_onLoaded_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_OnLoaded_Ljava_lang_String_));
            return cb_onLoaded_Ljava_lang_String_;
        }

        /// <summary>
        /// Copies the Java string into managed form without freeing Java's reference, then forwards
        /// it.
        /// </summary>
        static void n_OnLoaded_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var self = global::Java.Lang.Object.GetObject<LorvoDorInterstitialProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var text = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            self.OnLoaded(text);
        }

        /// <summary>
        /// Passes the loaded notification and its string on to the Java onLoaded method.
        /// </summary>
        [Register("onLoaded", "(Ljava/lang/String;)V", "GetOnLoaded_Ljava_lang_String_Handler")]
        public virtual unsafe void OnLoaded(string p0)
        {
            // Only a string handle is made here, so the finally frees it. No KeepAlive follows
            // because no managed peer's handle is passed.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(native_p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod("onLoaded.(Ljava/lang/String;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// Handler getter for onNoLongerAvailable.
        /// </summary>
        static Delegate GetOnNoLongerAvailableHandler()
        {
            if (cb_onNoLongerAvailable == null)
                cb_onNoLongerAvailable = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnNoLongerAvailable));
            return cb_onNoLongerAvailable;
        }

        /// <summary>
        /// Forwards Java's onNoLongerAvailable call to the managed peer.
        /// </summary>
        static void n_OnNoLongerAvailable(IntPtr jnienv, IntPtr native__this)
        {
            var self = global::Java.Lang.Object.GetObject<LorvoDorInterstitialProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            self.OnNoLongerAvailable();
        }

        [Register("onNoLongerAvailable", "()V", "GetOnNoLongerAvailableHandler")]
        public virtual unsafe void OnNoLongerAvailable()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("onNoLongerAvailable.()V", this, null);
        }

        /// <summary>
        /// Handler getter for onOpened.
        /// </summary>
        static Delegate GetOnOpenedHandler()
        {
            if (cb_onOpened == null)
                cb_onOpened = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnOpened));
            return cb_onOpened;
        }

        /// <summary>
        /// Forwards Java's onOpened call to the managed OnOpened.
        /// </summary>
        static void n_OnOpened(IntPtr jnienv, IntPtr native__this)
        {
            var self = global::Java.Lang.Object.GetObject<LorvoDorInterstitialProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            self.OnOpened();
        }

        [Register("onOpened", "()V", "GetOnOpenedHandler")]
        public virtual unsafe void OnOpened()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("onOpened.()V", this, null);
        }

        /// <summary>
        /// Handler for onRewardedVideoCompleted, which takes one Reward object.
        /// </summary>
        static Delegate GetOnRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_Handler()
        {
            if (cb_onRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_ == null)
                cb_onRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_OnRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_));
            return cb_onRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_;
        }

        static void n_OnRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var self = global::Java.Lang.Object.GetObject<LorvoDorInterstitialProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Reward handle is wrapped as a managed peer without ownership transfer before it
            // is forwarded.
            var reward = global::Java.Lang.Object.GetObject<Reward>(native_p0, JniHandleOwnership.DoNotTransfer);
            self.OnRewardedVideoCompleted(reward);
        }

        /// <summary>
        /// Sends the reward object to the Java method. A null reward is sent as a zero handle, and
        /// the peer is kept alive until the call returns.
        /// </summary>
        [Register("onRewardedVideoCompleted", "(Lcom/telrania/sdk/mediation/Reward;)V", "GetOnRewardedVideoCompleted_Lcom_telrania_sdk_mediation_Reward_Handler")]
        public virtual unsafe void OnRewardedVideoCompleted(Reward p0)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("onRewardedVideoCompleted.(Lcom/telrania/sdk/mediation/Reward;)V", this, args);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Handler for setListener.
        /// </summary>
        static Delegate GetSetListener_Lcom_telrania_sdk_mediation_AdListener_Handler()
        {
            if (cb_setListener_Lcom_telrania_sdk_mediation_AdListener_ == null)
                cb_setListener_Lcom_telrania_sdk_mediation_AdListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetListener_Lcom_telrania_sdk_mediation_AdListener_));
            return cb_setListener_Lcom_telrania_sdk_mediation_AdListener_;
        }

        static void n_SetListener_Lcom_telrania_sdk_mediation_AdListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var self = global::Java.Lang.Object.GetObject<LorvoDorInterstitialProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The listener arrives as an interface type, and the lookup produces an IAdListener
            // peer for the Java object.
            var listener = global::Java.Lang.Object.GetObject<IAdListener>(native_p0, JniHandleOwnership.DoNotTransfer);
            self.SetListener(listener);
        }

        /// <summary>
        /// Installs the ad listener on the Java provider.
        /// </summary>
        [Register("setListener", "(Lcom/telrania/sdk/mediation/AdListener;)V", "GetSetListener_Lcom_telrania_sdk_mediation_AdListener_Handler")]
        public virtual unsafe void SetListener(IAdListener p0)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // The interface is cast to the Java object base type to reach its handle, so any
                // IAdListener passed here must derive from that type, or the cast throws.
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setListener.(Lcom/telrania/sdk/mediation/AdListener;)V", this, args);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Handler for showAd, which takes one context.
        /// </summary>
        static Delegate GetShowAd_Landroid_content_Context_Handler()
        {
            if (cb_showAd_Landroid_content_Context_ == null)
                cb_showAd_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_ShowAd_Landroid_content_Context_));
            return cb_showAd_Landroid_content_Context_;
        }

        /// <summary>
        /// Unwraps the context Java passed and forwards it to the managed ShowAd.
        /// </summary>
        static void n_ShowAd_Landroid_content_Context_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var self = global::Java.Lang.Object.GetObject<LorvoDorInterstitialProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var context = global::Java.Lang.Object.GetObject<global::Android.Content.Context>(native_p0, JniHandleOwnership.DoNotTransfer);
            self.ShowAd(context);
        }

        /// <summary>
        /// Shows the ad by calling the Java showAd method with the given context.
        /// </summary>
        [Register("showAd", "(Landroid/content/Context;)V", "GetShowAd_Landroid_content_Context_Handler")]
        public virtual unsafe void ShowAd(global::Android.Content.Context p0)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("showAd.(Landroid/content/Context;)V", this, args);
            }
            finally
            {
                // Keeps the context peer alive until Java returns from showAd.
                GC.KeepAlive(p0);
            }
        }
    }
}
