/*
 * Lets managed code call a Java object that implements the ads listener interface, and lets Java
 * call back into a managed IAdsListener implementation. Each interface method has two halves. The
 * managed-to-Java half caches a JNI method ID on first use, turns strings into Java local
 * references and packs the arguments into a stack-allocated JValue array. It then calls
 * CallVoidMethod on Handle and deletes the string references. The Java-to-managed half, the static
 * n_ method, rebuilds the managed listener and arguments from raw handles and forwards the call.
 * The static Get...Handler methods, named in the interface's Register attributes, create and cache
 * the delegates for those n_ methods. The constructor keeps a global reference to the wrapped
 * instance's runtime class in class_ref; every method-ID lookup uses it, and Dispose releases it.
 */
using System;

using Android.Runtime;

namespace Com.Telrania.Sdk.Mediation
{
    /// <summary>
    /// DoNotGenerateAcw=true stops the runtime from generating a Java wrapper class for this type,
    /// so it binds straight to the existing Java interface name.
    /// </summary>
    [Register("com/telrania/sdk/mediation/AdsListener", DoNotGenerateAcw=true)]
    internal class IAdsListenerInvoker : Java.Lang.Object, IAdsListener
    {
        /// <summary>
        /// This member table is static, so all invokers share it. It is keyed by the Java interface
        /// name, and both java_class_ref and JniPeerMembers are read from it.
        /// </summary>
        static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/telrania/sdk/mediation/AdsListener", typeof(IAdsListenerInvoker));

        /// <summary>
        /// This is the class reference for the interface itself, and only Validate uses it, for the
        /// instance-of check. It is not the concrete runtime class that class_ref holds.
        /// </summary>
        static IntPtr java_class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Returns the shared static table, so member lookups done by the base class resolve
        /// against the interface type rather than a per-instance table.
        /// </summary>
        public override Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Returns the concrete runtime class captured in the constructor rather than the interface
        /// class, so the base class works against the class the wrapped object really has.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        /// <summary>
        /// The managed peer type comes from the shared member table, which was built with
        /// typeof(IAdsListenerInvoker).
        /// </summary>
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Global reference to the wrapped object's runtime class. The constructor sets it and
        /// Dispose zeroes it, and each method-ID lookup below reads it. It is non-zero only between
        /// construction and Dispose.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Returns the managed IAdsListener for a raw JNI handle. transfer says whether ownership
        /// of the caller's reference passes to the returned object or stays with the caller.
        /// </summary>
        public static IAdsListener GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return Java.Lang.Object.GetObject<IAdsListener>(handle, transfer);
        }

        /// <summary>
        /// Runs as the argument to the base constructor, so a handle whose object does not
        /// implement the Java interface throws InvalidCastException before any wrapper state
        /// exists. The message names the object's actual Java class.
        /// </summary>
        static IntPtr Validate(IntPtr handle)
        {
            // IsInstanceOf tests against the interface class, so any Java class that implements
            // the interface passes, whatever its own name.
            if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                    JNIEnv.GetClassNameFromInstance(handle), "com.telrania.sdk.mediation.AdsListener"));
            return handle;
        }

        /// <summary>
        /// Releases the class reference before the base class releases the instance handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The zero check and the reset that follows make a second Dispose call skip
            // DeleteGlobalRef, so the same global reference is never deleted twice.
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef(class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handle is set by the base constructor, which runs after Validate, so the body can
        /// already query the object's class.
        /// </summary>
        public IAdsListenerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
        {
            // GetObjectClass returns a local reference, which stays valid only inside the current
            // native frame. It is promoted to a global reference so later calls on other frames or
            // threads can use it. The local reference is deleted at once so local references do
            // not pile up.
            IntPtr localRef = JNIEnv.GetObjectClass(Handle);
            class_ref = JNIEnv.NewGlobalRef(localRef);
            JNIEnv.DeleteLocalRef(localRef);
        }

        /// <summary>
        /// Static cache for the Java-to-managed delegate. It is shared across all instances and
        /// stays null until the runtime first asks for the handler.
        /// </summary>
        static Delegate cb_onClicked_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_;

        /// <summary>
        /// The runtime reaches this method through the name given in the Register attribute on
        /// IAdsListener.OnClicked. On the first call it wraps n_OnClicked with
        /// JNINativeWrapper.CreateDelegate; later calls return the cached delegate.
        /// </summary>
        static Delegate GetOnClicked_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Handler()
        {
            if (cb_onClicked_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_onClicked_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLLLL_V(n_OnClicked_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_));
            return cb_onClicked_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Entry point when Java calls onClicked on an object backed by a managed listener. jnienv
        /// is the JNI environment and native__this is the receiving Java object. Every handle is
        /// passed with DoNotTransfer, so this method borrows them and never releases them. Strings
        /// become .NET strings and the AdType handle becomes its managed peer before the call is
        /// forwarded unchanged.
        /// </summary>
        static void n_OnClicked_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_placementName, IntPtr native_adType, IntPtr native_providerName, IntPtr native_trackingId)
        {
            // Finds the managed object bound to the receiving Java object, and that object's own
            // OnClicked runs, not the invoker's.
            var listener = Java.Lang.Object.GetObject<IAdsListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var placementName = JNIEnv.GetString(native_placementName, JniHandleOwnership.DoNotTransfer);
            var adType = Java.Lang.Object.GetObject<AdType>(native_adType, JniHandleOwnership.DoNotTransfer);
            var providerName = JNIEnv.GetString(native_providerName, JniHandleOwnership.DoNotTransfer);
            var trackingId = JNIEnv.GetString(native_trackingId, JniHandleOwnership.DoNotTransfer);
            listener.OnClicked(placementName, adType, providerName, trackingId);
        }

        /// <summary>
        /// Per-instance cache of the Java method ID. Zero means it has not been looked up yet, and
        /// the lookup uses class_ref, so each instance resolves against its own concrete class.
        /// </summary>
        IntPtr id_onClicked_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_;

        /// <summary>
        /// Calls Java onClicked on the wrapped object. The array slots follow the Java signature
        /// order: 0 placementName, 1 adType, 2 providerName, 3 trackingId. Reordering the slots
        /// would hand Java values in the wrong parameters.
        /// </summary>
        public unsafe void OnClicked(string placementName, AdType adType, string providerName, string trackingId)
        {
            if (id_onClicked_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
                id_onClicked_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "onClicked", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;)V");
            // Each NewString creates a local reference that this method owns, which is why exactly
            // these three are deleted after the call.
            IntPtr nativePlacementName = JNIEnv.NewString(placementName);
            IntPtr nativeProviderName = JNIEnv.NewString(providerName);
            IntPtr nativeTrackingId = JNIEnv.NewString(trackingId);
            // The stackalloc buffer lives only until the method returns, which is long enough
            // because CallVoidMethod reads it during the call.
            JValue* args = stackalloc JValue[4];
            args[0] = new JValue(nativePlacementName);
            // A null AdType is passed as a zero handle, which reaches Java as null. The handle
            // belongs to the AdType object, so it is not deleted here.
            args[1] = new JValue(adType == null ? IntPtr.Zero : adType.Handle);
            args[2] = new JValue(nativeProviderName);
            args[3] = new JValue(nativeTrackingId);
            JNIEnv.CallVoidMethod(Handle, id_onClicked_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_, args);
            JNIEnv.DeleteLocalRef(nativePlacementName);
            JNIEnv.DeleteLocalRef(nativeProviderName);
            JNIEnv.DeleteLocalRef(nativeTrackingId);
        }

        /// <summary>
        /// Static cache for the onClosed delegate, filled once on first request and shared by all
        /// instances.
        /// </summary>
        static Delegate cb_onClosed_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Z;

        /// <summary>
        /// Resolved through the Register attribute on IAdsListener.OnClosed. The delegate type
        /// handed to CreateDelegate has to match n_OnClosed's parameter list, including the
        /// trailing bool.
        /// </summary>
        static Delegate GetOnClosed_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ZHandler()
        {
            if (cb_onClosed_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Z == null)
                cb_onClosed_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLLLLZ_V(n_OnClosed_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Z));
            return cb_onClosed_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Z;
        }

        /// <summary>
        /// Same path as n_OnClicked, except that isComplete arrives as a primitive bool and is
        /// forwarded without conversion.
        /// </summary>
        static void n_OnClosed_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Z(IntPtr jnienv, IntPtr native__this, IntPtr native_placementName, IntPtr native_adType, IntPtr native_providerName, IntPtr native_trackingId, bool isComplete)
        {
            var listener = Java.Lang.Object.GetObject<IAdsListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var placementName = JNIEnv.GetString(native_placementName, JniHandleOwnership.DoNotTransfer);
            var adType = Java.Lang.Object.GetObject<AdType>(native_adType, JniHandleOwnership.DoNotTransfer);
            var providerName = JNIEnv.GetString(native_providerName, JniHandleOwnership.DoNotTransfer);
            var trackingId = JNIEnv.GetString(native_trackingId, JniHandleOwnership.DoNotTransfer);
            listener.OnClosed(placementName, adType, providerName, trackingId, isComplete);
        }

        /// <summary>
        /// Per-instance method-ID cache for onClosed, looked up against class_ref on first use.
        /// </summary>
        IntPtr id_onClosed_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Z;

        /// <summary>
        /// Builds five arguments: the same four as OnClicked, plus isComplete in slot 4.
        /// </summary>
        public unsafe void OnClosed(string placementName, AdType adType, string providerName, string trackingId, bool isComplete)
        {
            if (id_onClosed_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Z == IntPtr.Zero)
                id_onClosed_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Z = JNIEnv.GetMethodID(class_ref, "onClosed", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;Z)V");
            IntPtr nativePlacementName = JNIEnv.NewString(placementName);
            IntPtr nativeProviderName = JNIEnv.NewString(providerName);
            IntPtr nativeTrackingId = JNIEnv.NewString(trackingId);
            JValue* args = stackalloc JValue[5];
            args[0] = new JValue(nativePlacementName);
            args[1] = new JValue(adType == null ? IntPtr.Zero : adType.Handle);
            args[2] = new JValue(nativeProviderName);
            args[3] = new JValue(nativeTrackingId);
            // isComplete goes in by value as a JValue, so it has no reference to delete
            // afterwards, and only the three strings are released below.
            args[4] = new JValue(isComplete);
            JNIEnv.CallVoidMethod(Handle, id_onClosed_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Z, args);
            JNIEnv.DeleteLocalRef(nativePlacementName);
            JNIEnv.DeleteLocalRef(nativeProviderName);
            JNIEnv.DeleteLocalRef(nativeTrackingId);
        }

        /// <summary>
        /// Static cache for the onFailedToShow delegate, shared by all instances.
        /// </summary>
        static Delegate cb_onFailedToShow_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdError_;

        /// <summary>
        /// Resolved through the Register attribute on IAdsListener.OnFailedToShow, and created
        /// once.
        /// </summary>
        static Delegate GetOnFailedToShow_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdError_Handler()
        {
            if (cb_onFailedToShow_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdError_ == null)
                cb_onFailedToShow_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdError_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLLLLL_V(n_OnFailedToShow_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdError_));
            return cb_onFailedToShow_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdError_;
        }

        /// <summary>
        /// Same path as n_OnClicked, with a fifth handle that becomes the managed AdError peer,
        /// borrowed like the others.
        /// </summary>
        static void n_OnFailedToShow_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdError_(IntPtr jnienv, IntPtr native__this, IntPtr native_placementName, IntPtr native_adType, IntPtr native_providerName, IntPtr native_trackingId, IntPtr native_error)
        {
            var listener = Java.Lang.Object.GetObject<IAdsListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var placementName = JNIEnv.GetString(native_placementName, JniHandleOwnership.DoNotTransfer);
            var adType = Java.Lang.Object.GetObject<AdType>(native_adType, JniHandleOwnership.DoNotTransfer);
            var providerName = JNIEnv.GetString(native_providerName, JniHandleOwnership.DoNotTransfer);
            var trackingId = JNIEnv.GetString(native_trackingId, JniHandleOwnership.DoNotTransfer);
            var error = Java.Lang.Object.GetObject<AdError>(native_error, JniHandleOwnership.DoNotTransfer);
            listener.OnFailedToShow(placementName, adType, providerName, trackingId, error);
        }

        /// <summary>
        /// Per-instance method-ID cache for onFailedToShow.
        /// </summary>
        IntPtr id_onFailedToShow_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdError_;

        /// <summary>
        /// Two arguments here are objects, adType and error, and each goes in as its own handle or
        /// zero for null. Neither handle was created by this method, so only the three Java strings
        /// are deleted.
        /// </summary>
        public unsafe void OnFailedToShow(string placementName, AdType adType, string providerName, string trackingId, AdError error)
        {
            if (id_onFailedToShow_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdError_ == IntPtr.Zero)
                id_onFailedToShow_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdError_ = JNIEnv.GetMethodID(class_ref, "onFailedToShow", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;Lcom/telrania/sdk/mediation/AdError;)V");
            IntPtr nativePlacementName = JNIEnv.NewString(placementName);
            IntPtr nativeProviderName = JNIEnv.NewString(providerName);
            IntPtr nativeTrackingId = JNIEnv.NewString(trackingId);
            JValue* args = stackalloc JValue[5];
            args[0] = new JValue(nativePlacementName);
            args[1] = new JValue(adType == null ? IntPtr.Zero : adType.Handle);
            args[2] = new JValue(nativeProviderName);
            args[3] = new JValue(nativeTrackingId);
            // A null error becomes a zero handle, so Java receives null for the error parameter.
            args[4] = new JValue(error == null ? IntPtr.Zero : error.Handle);
            JNIEnv.CallVoidMethod(Handle, id_onFailedToShow_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdError_, args);
            JNIEnv.DeleteLocalRef(nativePlacementName);
            JNIEnv.DeleteLocalRef(nativeProviderName);
            JNIEnv.DeleteLocalRef(nativeTrackingId);
        }

        /// <summary>
        /// Static cache for the onImpression delegate, shared by all instances.
        /// </summary>
        static Delegate cb_onImpression_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_;

        /// <summary>
        /// Resolved through the Register attribute on IAdsListener.OnImpression. It reuses the same
        /// delegate type as onClicked because both methods take the same four arguments.
        /// </summary>
        static Delegate GetOnImpression_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Handler()
        {
            if (cb_onImpression_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_onImpression_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLLLL_V(n_OnImpression_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_));
            return cb_onImpression_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Same conversion and forwarding as n_OnClicked, ending in OnImpression.
        /// </summary>
        static void n_OnImpression_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_placementName, IntPtr native_adType, IntPtr native_providerName, IntPtr native_trackingId)
        {
            var listener = Java.Lang.Object.GetObject<IAdsListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var placementName = JNIEnv.GetString(native_placementName, JniHandleOwnership.DoNotTransfer);
            var adType = Java.Lang.Object.GetObject<AdType>(native_adType, JniHandleOwnership.DoNotTransfer);
            var providerName = JNIEnv.GetString(native_providerName, JniHandleOwnership.DoNotTransfer);
            var trackingId = JNIEnv.GetString(native_trackingId, JniHandleOwnership.DoNotTransfer);
            listener.OnImpression(placementName, adType, providerName, trackingId);
        }

        /// <summary>
        /// Per-instance method-ID cache for onImpression.
        /// </summary>
        IntPtr id_onImpression_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_;

        /// <summary>
        /// Same argument layout and cleanup as OnClicked, calling the Java onImpression instead.
        /// </summary>
        public unsafe void OnImpression(string placementName, AdType adType, string providerName, string trackingId)
        {
            if (id_onImpression_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
                id_onImpression_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "onImpression", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;)V");
            IntPtr nativePlacementName = JNIEnv.NewString(placementName);
            IntPtr nativeProviderName = JNIEnv.NewString(providerName);
            IntPtr nativeTrackingId = JNIEnv.NewString(trackingId);
            JValue* args = stackalloc JValue[4];
            args[0] = new JValue(nativePlacementName);
            args[1] = new JValue(adType == null ? IntPtr.Zero : adType.Handle);
            args[2] = new JValue(nativeProviderName);
            args[3] = new JValue(nativeTrackingId);
            JNIEnv.CallVoidMethod(Handle, id_onImpression_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_, args);
            JNIEnv.DeleteLocalRef(nativePlacementName);
            JNIEnv.DeleteLocalRef(nativeProviderName);
            JNIEnv.DeleteLocalRef(nativeTrackingId);
        }

        /// <summary>
        /// Static cache for the onOpened delegate, shared by all instances.
        /// </summary>
        static Delegate cb_onOpened_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_;

        /// <summary>
        /// Resolved through the Register attribute on IAdsListener.OnOpened, and created once.
        /// </summary>
        static Delegate GetOnOpened_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_Handler()
        {
            if (cb_onOpened_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_onOpened_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLLLL_V(n_OnOpened_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_));
            return cb_onOpened_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Same conversion and forwarding as n_OnClicked, ending in OnOpened.
        /// </summary>
        static void n_OnOpened_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_placementName, IntPtr native_adType, IntPtr native_providerName, IntPtr native_trackingId)
        {
            var listener = Java.Lang.Object.GetObject<IAdsListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var placementName = JNIEnv.GetString(native_placementName, JniHandleOwnership.DoNotTransfer);
            var adType = Java.Lang.Object.GetObject<AdType>(native_adType, JniHandleOwnership.DoNotTransfer);
            var providerName = JNIEnv.GetString(native_providerName, JniHandleOwnership.DoNotTransfer);
            var trackingId = JNIEnv.GetString(native_trackingId, JniHandleOwnership.DoNotTransfer);
            listener.OnOpened(placementName, adType, providerName, trackingId);
        }

        /// <summary>
        /// Per-instance method-ID cache for onOpened.
        /// </summary>
        IntPtr id_onOpened_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_;

        /// <summary>
        /// Same argument layout and cleanup as OnClicked, calling the Java onOpened instead.
        /// </summary>
        public unsafe void OnOpened(string placementName, AdType adType, string providerName, string trackingId)
        {
            if (id_onOpened_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
                id_onOpened_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "onOpened", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Ljava/lang/String;Ljava/lang/String;)V");
            IntPtr nativePlacementName = JNIEnv.NewString(placementName);
            IntPtr nativeProviderName = JNIEnv.NewString(providerName);
            IntPtr nativeTrackingId = JNIEnv.NewString(trackingId);
            JValue* args = stackalloc JValue[4];
            args[0] = new JValue(nativePlacementName);
            args[1] = new JValue(adType == null ? IntPtr.Zero : adType.Handle);
            args[2] = new JValue(nativeProviderName);
            args[3] = new JValue(nativeTrackingId);
            JNIEnv.CallVoidMethod(Handle, id_onOpened_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Ljava_lang_String_Ljava_lang_String_, args);
            JNIEnv.DeleteLocalRef(nativePlacementName);
            JNIEnv.DeleteLocalRef(nativeProviderName);
            JNIEnv.DeleteLocalRef(nativeTrackingId);
        }

        /// <summary>
        /// Static cache for the onRewardedVideoCompleted delegate, the only callback here with no
        /// AdType argument.
        /// </summary>
        static Delegate cb_onRewardedVideoCompleted_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;

        /// <summary>
        /// Resolved through the Register attribute on IAdsListener.OnRewardedVideoCompleted. Its
        /// delegate type takes three object handles where the four-argument callbacks take four.
        /// </summary>
        static Delegate GetOnRewardedVideoCompleted_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler()
        {
            if (cb_onRewardedVideoCompleted_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_onRewardedVideoCompleted_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLLL_V(n_OnRewardedVideoCompleted_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_));
            return cb_onRewardedVideoCompleted_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// There are only three handles, all strings, so no managed peer object is looked up for
        /// the arguments.
        /// </summary>
        static void n_OnRewardedVideoCompleted_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_placementName, IntPtr native_providerName, IntPtr native_trackingId)
        {
            var listener = Java.Lang.Object.GetObject<IAdsListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var placementName = JNIEnv.GetString(native_placementName, JniHandleOwnership.DoNotTransfer);
            var providerName = JNIEnv.GetString(native_providerName, JniHandleOwnership.DoNotTransfer);
            var trackingId = JNIEnv.GetString(native_trackingId, JniHandleOwnership.DoNotTransfer);
            listener.OnRewardedVideoCompleted(placementName, providerName, trackingId);
        }

        /// <summary>
        /// Per-instance method-ID cache for onRewardedVideoCompleted.
        /// </summary>
        IntPtr id_onRewardedVideoCompleted_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;

        /// <summary>
        /// Three string arguments in the order placementName, providerName, trackingId. All three
        /// are Java strings created here, so all three are deleted after the call.
        /// </summary>
        public unsafe void OnRewardedVideoCompleted(string placementName, string providerName, string trackingId)
        {
            if (id_onRewardedVideoCompleted_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
                id_onRewardedVideoCompleted_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "onRewardedVideoCompleted", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
            IntPtr nativePlacementName = JNIEnv.NewString(placementName);
            IntPtr nativeProviderName = JNIEnv.NewString(providerName);
            IntPtr nativeTrackingId = JNIEnv.NewString(trackingId);
            JValue* args = stackalloc JValue[3];
            args[0] = new JValue(nativePlacementName);
            args[1] = new JValue(nativeProviderName);
            args[2] = new JValue(nativeTrackingId);
            JNIEnv.CallVoidMethod(Handle, id_onRewardedVideoCompleted_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, args);
            JNIEnv.DeleteLocalRef(nativePlacementName);
            JNIEnv.DeleteLocalRef(nativeProviderName);
            JNIEnv.DeleteLocalRef(nativeTrackingId);
        }

        /// <summary>
        /// Static cache for the onStateChanged delegate, shared by all instances.
        /// </summary>
        static Delegate cb_onStateChanged_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Lcom_telrania_sdk_mediation_AdState_Ljava_lang_String_;

        /// <summary>
        /// Resolved through the Register attribute on IAdsListener.OnStateChanged. It shares a
        /// delegate type with onClicked because it also has four object parameters, even though two
        /// of them are not strings.
        /// </summary>
        static Delegate GetOnStateChanged_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Lcom_telrania_sdk_mediation_AdState_Ljava_lang_String_Handler()
        {
            if (cb_onStateChanged_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Lcom_telrania_sdk_mediation_AdState_Ljava_lang_String_ == null)
                cb_onStateChanged_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Lcom_telrania_sdk_mediation_AdState_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLLLL_V(n_OnStateChanged_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Lcom_telrania_sdk_mediation_AdState_Ljava_lang_String_));
            return cb_onStateChanged_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Lcom_telrania_sdk_mediation_AdState_Ljava_lang_String_;
        }

        /// <summary>
        /// Here the third handle is an AdState rather than a provider string, so two handles become
        /// managed peers and only placementName and trackingId go through GetString.
        /// </summary>
        static void n_OnStateChanged_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Lcom_telrania_sdk_mediation_AdState_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_placementName, IntPtr native_adType, IntPtr native_state, IntPtr native_trackingId)
        {
            var listener = Java.Lang.Object.GetObject<IAdsListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var placementName = JNIEnv.GetString(native_placementName, JniHandleOwnership.DoNotTransfer);
            var adType = Java.Lang.Object.GetObject<AdType>(native_adType, JniHandleOwnership.DoNotTransfer);
            var state = Java.Lang.Object.GetObject<AdState>(native_state, JniHandleOwnership.DoNotTransfer);
            var trackingId = JNIEnv.GetString(native_trackingId, JniHandleOwnership.DoNotTransfer);
            listener.OnStateChanged(placementName, adType, state, trackingId);
        }

        /// <summary>
        /// Per-instance method-ID cache for onStateChanged.
        /// </summary>
        IntPtr id_onStateChanged_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Lcom_telrania_sdk_mediation_AdState_Ljava_lang_String_;

        /// <summary>
        /// Only placementName and trackingId are turned into Java strings here. adType and state
        /// pass their existing handles, or zero for null, in slots 1 and 2.
        /// </summary>
        public unsafe void OnStateChanged(string placementName, AdType adType, AdState state, string trackingId)
        {
            if (id_onStateChanged_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Lcom_telrania_sdk_mediation_AdState_Ljava_lang_String_ == IntPtr.Zero)
                id_onStateChanged_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Lcom_telrania_sdk_mediation_AdState_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "onStateChanged", "(Ljava/lang/String;Lcom/telrania/sdk/mediation/AdType;Lcom/telrania/sdk/mediation/AdState;Ljava/lang/String;)V");
            IntPtr nativePlacementName = JNIEnv.NewString(placementName);
            IntPtr nativeTrackingId = JNIEnv.NewString(trackingId);
            JValue* args = stackalloc JValue[4];
            args[0] = new JValue(nativePlacementName);
            args[1] = new JValue(adType == null ? IntPtr.Zero : adType.Handle);
            args[2] = new JValue(state == null ? IntPtr.Zero : state.Handle);
            args[3] = new JValue(nativeTrackingId);
            JNIEnv.CallVoidMethod(Handle, id_onStateChanged_Ljava_lang_String_Lcom_telrania_sdk_mediation_AdType_Lcom_telrania_sdk_mediation_AdState_Ljava_lang_String_, args);
            // Only the two strings created above are deleted. The AdType and AdState handles
            // belong to their managed objects and stay valid.
            JNIEnv.DeleteLocalRef(nativePlacementName);
            JNIEnv.DeleteLocalRef(nativeTrackingId);
        }
    }
}
