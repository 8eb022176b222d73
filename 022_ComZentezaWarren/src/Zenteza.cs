/*
 * Exposes the static Java API of the com/zenteza/warren/Zenteza class, and its nested Consent
 * enum, to managed code through JNI. Each wrapper puts its arguments into a stack-allocated
 * JniArgumentValue array. Strings become JNI local references, and objects become their peer
 * handles, or IntPtr.Zero when null. It then calls the Java static method through the shared
 * _members table using a "name.signature" key, and converts any returned local reference into a
 * managed string, peer or collection. A finally block deletes the local references it created and
 * uses GC.KeepAlive to keep managed peers reachable until the Java call has returned.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren']/class[@name='Zenteza']"
	[Register ("com/zenteza/warren/Zenteza", DoNotGenerateAcw=true)]
	public class Zenteza : global::Java.Lang.Object {
		/// <summary>
		/// Caches the JNI class and the method and field IDs for com/zenteza/warren/Zenteza, keyed
		/// by the "name.signature" strings used below. Every wrapper in this class resolves through
		/// it, so each key must match the Java declaration exactly or the lookup fails when that
		/// wrapper is first called.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/Zenteza", typeof (Zenteza));

		/// <summary>
		/// Gives the raw handle of the class reference held by _members, hiding the base member of
		/// the same name so that code in this assembly gets the Zenteza class and not
		/// java.lang.Object.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning the per-class member table makes instance calls resolve against
		/// com/zenteza/warren/Zenteza rather than a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Zenteza JNI class from the same member table, so the base peer machinery
		/// treats this binding's class as the type boundary.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass, taken from the same table so the two always
		/// describe the same type.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when an existing Java reference is wrapped; transfer says whether the new peer
		/// takes over the handle or makes its own reference. No public constructor is declared, so
		/// the type is used through its static members.
		/// </summary>
		protected Zenteza (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register ("canPlayAd", "(Ljava/lang/String;)Z", "")]
		public unsafe static bool CanPlayAd (string id)
		{
			// Created before the try so that the finally block can always delete it, including
			// when the Java call throws.
			IntPtr native_id = JNIEnv.NewString (id);
			try {
				// The argument buffer lives only in this stack frame, so it needs no heap
				// allocation or pinning. Its length must equal the parameter count in the JNI
				// signature, which is one String here.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_id);
				bool __rm = _members.StaticMethods.InvokeBooleanMethod ("canPlayAd.(Ljava/lang/String;)Z", __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
			}
		}

		/// <summary>
		/// The second argument is a plain int passed by value, so only the Context needs lifetime
		/// handling.
		/// </summary>
		[Register ("getAvailableBidTokens", "(Landroid/content/Context;I)Ljava/lang/String;", "")]
		public unsafe static string GetAvailableBidTokens (global::Android.Content.Context context, int maxBidTokenSize)
		{
			try {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                // A null context is sent as a JNI null reference rather than throwing on the
                // managed side.
                __args[0] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
                __args[1] = new JniArgumentValue(maxBidTokenSize);
                var __rm = _members.StaticMethods.InvokeObjectMethod("getAvailableBidTokens.(Landroid/content/Context;I)Ljava/lang/String;", __args);
				// TransferLocalRef hands the returned local reference to GetString, which releases
				// it after copying the characters. For that reason no separate DeleteLocalRef
				// appears for the result.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
                // No string argument is created here, so the finally block only keeps context
                // reachable. The raw Handle stored in the buffer does not stop the managed peer
                // from being collected during the call.
                GC.KeepAlive(context);
			}
		}

		/// <summary>
		/// Each read makes a new JNI call, and the result is not cached, so it reflects the Java
		/// state at the moment of the read.
		/// </summary>
		public static unsafe bool IsInitialized {
			[Register ("isInitialized", "()Z", "")]
			get {
                // Null is passed as the argument pointer because the signature "()Z" takes no
                // parameters.
                bool __rm = _members.StaticMethods.InvokeBooleanMethod("isInitialized.()Z", null);
				return __rm;
			}
		}

		/// <summary>
		/// Declared protected, so only code inside Zenteza or a derived class can call it, unlike
		/// the public Init overloads.
		/// </summary>
		[Register ("deInit", "()V", "")]
		protected static unsafe void DeInit ()
		{
			_members.StaticMethods.InvokeVoidMethod ("deInit.()V", null);
		}

		public static unsafe string ConsentMessageVersion
		{
			[Register ("getConsentMessageVersion", "()Ljava/lang/String;", "")]
			get {
                // The returned local reference is owned by GetString on the next line, which
                // copies it into a managed string and releases it.
                var __rm = _members.StaticMethods.InvokeObjectMethod("getConsentMessageVersion.()Ljava/lang/String;", null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// GetObject either returns a managed peer for the returned enum constant or creates one.
		/// Because of TransferLocalRef, it takes over the local reference.
		/// </summary>
		public static unsafe Zenteza.Consent ConsentStatus {
			[Register ("getConsentStatus", "()Lcom/zenteza/warren/Zenteza$Consent;", "")]
			get {
                var __rm = _members.StaticMethods.InvokeObjectMethod("getConsentStatus.()Lcom/zenteza/warren/Zenteza$Consent;", null);
				return Java.Lang.Object.GetObject<Zenteza.Consent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Has the same Consent return type as ConsentStatus but reads a separate Java getter, so
		/// the two values are independent.
		/// </summary>
		public static unsafe Zenteza.Consent CCPAStatus 
		{
			[Register ("getCCPAStatus", "()Lcom/zenteza/warren/Zenteza$Consent;", "")]
			get {
				var __rm = _members.StaticMethods.InvokeObjectMethod("getCCPAStatus.()Lcom/zenteza/warren/Zenteza$Consent;", null);
				return Java.Lang.Object.GetObject<Zenteza.Consent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public static unsafe global::System.Collections.Generic.ICollection<string> ValidPlacements {
			[Register ("getValidPlacements", "()Ljava/util/Collection;", "")]
			get {
                var __rm = _members.StaticMethods.InvokeObjectMethod("getValidPlacements.()Ljava/util/Collection;", null);
				// Converts the returned java.util.Collection into an ICollection<string> and takes
				// ownership of the local reference in the same step.
				return global::Android.Runtime.JavaCollection<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The Java signature returns the ZentezaNativeAd class, while the managed method returns
		/// the IZentezaNativeAd interface, resolved by GetObject from the returned handle.
		/// </summary>
		[Register ("getNativeAd", "(Ljava/lang/String;Lcom/zenteza/warren/AdConfig;Lcom/zenteza/warren/PlayAdCallback;)Lcom/zenteza/warren/ZentezaNativeAd;", "")]
		public unsafe static global::Com.Zenteza.Warren.IZentezaNativeAd GetNativeAd (string placementId, global::Com.Zenteza.Warren.AdConfig adConfig, global::Com.Zenteza.Warren.IPlayAdCallback playAdCallback)
		{
			IntPtr native_placementId = JNIEnv.NewString (placementId);
			try {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                // The placement ID goes first, then the AdConfig, then the callback, matching the
                // order of the three parameters in the signature key.
                __args[0] = new JniArgumentValue(native_placementId);
                __args[1] = new JniArgumentValue((adConfig == null) ? IntPtr.Zero : ((global::Java.Lang.Object)adConfig).Handle);
                __args[2] = new JniArgumentValue((playAdCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object)playAdCallback).Handle);
                var __rm = _members.StaticMethods.InvokeObjectMethod("getNativeAd.(Ljava/lang/String;Lcom/zenteza/warren/AdConfig;Lcom/zenteza/warren/PlayAdCallback;)Lcom/zenteza/warren/ZentezaNativeAd;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.IZentezaNativeAd> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only the placement string was created here, so only it is deleted. adConfig and
				// playAdCallback are owned by their managed peers and are just kept alive.
				JNIEnv.DeleteLocalRef (native_placementId);
				GC.KeepAlive (adConfig);
				GC.KeepAlive (playAdCallback);
			}
		}

		/// <summary>
		/// The first of three Init overloads. They are told apart only by their JNI signatures:
		/// this one takes an app ID, a Context and an InitCallback.
		/// </summary>
		[Register ("init", "(Ljava/lang/String;Landroid/content/Context;Lcom/zenteza/warren/InitCallback;)V", "")]
		public unsafe static void Init (string appId, global::Android.Content.Context context, global::Com.Zenteza.Warren.IInitCallback callback)
		{
			IntPtr native_appId = JNIEnv.NewString (appId);
			try {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(native_appId);
                __args[1] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
                __args[2] = new JniArgumentValue((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object)callback).Handle);
                _members.StaticMethods.InvokeVoidMethod("init.(Ljava/lang/String;Landroid/content/Context;Lcom/zenteza/warren/InitCallback;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_appId);
				GC.KeepAlive (context);
				GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Takes the same three arguments as the previous overload plus ZentezaSettings as a
		/// fourth, sent as a JNI null when settings is null.
		/// </summary>
		[Register ("init", "(Ljava/lang/String;Landroid/content/Context;Lcom/zenteza/warren/InitCallback;Lcom/zenteza/warren/ZentezaSettings;)V", "")]
		public unsafe static void Init (string appId, global::Android.Content.Context context, global::Com.Zenteza.Warren.IInitCallback callback, global::Com.Zenteza.Warren.ZentezaSettings settings)
		{
			IntPtr native_appId = JNIEnv.NewString (appId);
			try {
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(native_appId);
                __args[1] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
                __args[2] = new JniArgumentValue((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object)callback).Handle);
                __args[3] = new JniArgumentValue((settings == null) ? IntPtr.Zero : ((global::Java.Lang.Object)settings).Handle);
                _members.StaticMethods.InvokeVoidMethod("init.(Ljava/lang/String;Landroid/content/Context;Lcom/zenteza/warren/InitCallback;Lcom/zenteza/warren/ZentezaSettings;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_appId);
				GC.KeepAlive (context);
				GC.KeepAlive (callback);
				GC.KeepAlive (settings);
			}
		}

		/// <summary>
		/// A deprecated overload that takes a placement collection ahead of the app ID. Note that
		/// the placements come first in the argument order.
		/// </summary>
		[Register ("init", "(Ljava/util/Collection;Ljava/lang/String;Landroid/content/Context;Lcom/zenteza/warren/InitCallback;)V", "")]
		[Obsolete ("deprecated")]
		public unsafe static void Init (global::System.Collections.Generic.ICollection<string> placements, string appId, global::Android.Content.Context context, global::Com.Zenteza.Warren.IInitCallback callback)
		{
			// Builds a Java collection from the managed placements and returns it as a local
			// reference. Like the app ID string, it is deleted in the finally block.
			IntPtr native_placements = global::Android.Runtime.JavaCollection<string>.ToLocalJniHandle (placements);
			IntPtr native_appId = JNIEnv.NewString (appId);
			try {
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(native_placements);
                __args[1] = new JniArgumentValue(native_appId);
                __args[2] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
                __args[3] = new JniArgumentValue((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object)callback).Handle);
                _members.StaticMethods.InvokeVoidMethod("init.(Ljava/util/Collection;Ljava/lang/String;Landroid/content/Context;Lcom/zenteza/warren/InitCallback;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_placements);
				JNIEnv.DeleteLocalRef (native_appId);
				GC.KeepAlive (placements);
				GC.KeepAlive (context);
				GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Takes an AdConfig in the middle position; the two-argument overload below omits it and
		/// uses a different Java signature.
		/// </summary>
		[Register ("loadAd", "(Ljava/lang/String;Lcom/zenteza/warren/AdConfig;Lcom/zenteza/warren/LoadAdCallback;)V", "")]
		public unsafe static void LoadAd (string id, global::Com.Zenteza.Warren.AdConfig adConfig, global::Com.Zenteza.Warren.ILoadAdCallback callback)
		{
			IntPtr native_id = JNIEnv.NewString (id);
			try {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(native_id);
                __args[1] = new JniArgumentValue((adConfig == null) ? IntPtr.Zero : ((global::Java.Lang.Object)adConfig).Handle);
                __args[2] = new JniArgumentValue((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object)callback).Handle);
                _members.StaticMethods.InvokeVoidMethod("loadAd.(Ljava/lang/String;Lcom/zenteza/warren/AdConfig;Lcom/zenteza/warren/LoadAdCallback;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
				GC.KeepAlive (adConfig);
				GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// The short LoadAd form passes only the placement string and the callback.
		/// </summary>
		[Register ("loadAd", "(Ljava/lang/String;Lcom/zenteza/warren/LoadAdCallback;)V", "")]
		public unsafe static void LoadAd (string id, global::Com.Zenteza.Warren.ILoadAdCallback callback)
		{
			IntPtr native_id = JNIEnv.NewString (id);
			try {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(native_id);
                __args[1] = new JniArgumentValue((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object)callback).Handle);
                _members.StaticMethods.InvokeVoidMethod("loadAd.(Ljava/lang/String;Lcom/zenteza/warren/LoadAdCallback;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
				GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// The parameter named settings is an AdConfig and fills the AdConfig slot of the playAd
		/// signature.
		/// </summary>
		[Register ("playAd", "(Ljava/lang/String;Lcom/zenteza/warren/AdConfig;Lcom/zenteza/warren/PlayAdCallback;)V", "")]
		public unsafe static void PlayAd (string id, global::Com.Zenteza.Warren.AdConfig settings, global::Com.Zenteza.Warren.IPlayAdCallback callback)
		{
			IntPtr native_id = JNIEnv.NewString (id);
			try {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(native_id);
                __args[1] = new JniArgumentValue((settings == null) ? IntPtr.Zero : ((global::Java.Lang.Object)settings).Handle);
                __args[2] = new JniArgumentValue((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object)callback).Handle);
                _members.StaticMethods.InvokeVoidMethod("playAd.(Ljava/lang/String;Lcom/zenteza/warren/AdConfig;Lcom/zenteza/warren/PlayAdCallback;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
				GC.KeepAlive (settings);
				GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// A null callback is passed to Java as a JNI null reference.
		/// </summary>
		[Register ("setHeaderBiddingCallback", "(Lcom/zenteza/warren/HeaderBiddingCallback;)V", "")]
		public unsafe static void SetHeaderBiddingCallback (global::Com.Zenteza.Warren.IHeaderBiddingCallback headerBiddingCallback)
		{
			try {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue((headerBiddingCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object)headerBiddingCallback).Handle);
                _members.StaticMethods.InvokeVoidMethod("setHeaderBiddingCallback.(Lcom/zenteza/warren/HeaderBiddingCallback;)V", __args);
			} finally {
				GC.KeepAlive (headerBiddingCallback);
			}
		}

		[Register ("setIncentivizedFields", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe static void SetIncentivizedFields (string userID, string title, string body, string keepWatching, string close)
		{
			// Creates five local references, one per string. They are all created before the try
			// and all deleted in the finally block.
			IntPtr native_userID = JNIEnv.NewString (userID);
			IntPtr native_title = JNIEnv.NewString (title);
			IntPtr native_body = JNIEnv.NewString (body);
			IntPtr native_keepWatching = JNIEnv.NewString (keepWatching);
			IntPtr native_close = JNIEnv.NewString (close);
			try {
                JniArgumentValue* __args = stackalloc JniArgumentValue[5];
                // The buffer order must match the five String parameters of the Java signature.
                // Because every slot has the same type, swapping two lines would compile and run
                // but pass the wrong text.
                __args[0] = new JniArgumentValue(native_userID);
                __args[1] = new JniArgumentValue(native_title);
                __args[2] = new JniArgumentValue(native_body);
                __args[3] = new JniArgumentValue(native_keepWatching);
                __args[4] = new JniArgumentValue(native_close);
                _members.StaticMethods.InvokeVoidMethod("setIncentivizedFields.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_userID);
				JNIEnv.DeleteLocalRef (native_title);
				JNIEnv.DeleteLocalRef (native_body);
				JNIEnv.DeleteLocalRef (native_keepWatching);
				JNIEnv.DeleteLocalRef (native_close);
			}
		}

		[Register ("updateCCPAStatus", "(Lcom/zenteza/warren/Zenteza$Consent;)V", "")]
		public static unsafe void UpdateCCPAStatus (global::Com.Zenteza.Warren.Zenteza.Consent status)
		{
				// Holds no string argument, so the only cleanup is keeping status alive while Java
				// uses its handle.
				try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
					__args [0] = new JniArgumentValue (status == null ? IntPtr.Zero : ((global::Java.Lang.Object) status).Handle);
					_members.StaticMethods.InvokeVoidMethod ("updateCCPAStatus.(Lcom/zenteza/warren/Zenteza$Consent;)V", __args);
				} finally {
					GC.KeepAlive (status);
				}
		}

		[Register ("updateConsentStatus", "(Lcom/zenteza/warren/Zenteza$Consent;Ljava/lang/String;)V", "")]
		public unsafe static void UpdateConsentStatus (global::Com.Zenteza.Warren.Zenteza.Consent status, string consentMessageVersion)
		{
			// The version string passed here is the value that the ConsentMessageVersion getter
			// reads through its own Java call.
			IntPtr native_consentMessageVersion = JNIEnv.NewString (consentMessageVersion);
			try {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                // Consent goes first and the version string second, as in the signature
                // "(Lcom/zenteza/warren/Zenteza$Consent;Ljava/lang/String;)V".
                __args[0] = new JniArgumentValue((status == null) ? IntPtr.Zero : ((global::Java.Lang.Object)status).Handle);
                __args[1] = new JniArgumentValue(native_consentMessageVersion);
                _members.StaticMethods.InvokeVoidMethod("updateConsentStatus.(Lcom/zenteza/warren/Zenteza$Consent;Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_consentMessageVersion);
				GC.KeepAlive (status);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren']/class[@name='Zenteza.Consent']"
		[global::Android.Runtime.Register ("com/zenteza/warren/Zenteza$Consent", DoNotGenerateAcw = true)]
		public sealed class Consent : global::Java.Lang.Enum {

			/// <summary>
			/// This member table is separate from the outer one and is keyed by the nested Java
			/// name, which uses "$", so lookups for enum members resolve against the enum class.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/Zenteza$Consent", typeof (Consent));

			internal static new global::System.IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override global::System.IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so code outside this assembly cannot build Consent peers. Instances come
			/// from GetObject, ValueOf, Values or the static field getters.
			/// </summary>
			internal Consent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Looks up the constant by its Java name, for example "OPTED_IN". Java's Enum.valueOf
			/// throws IllegalArgumentException for a name that matches no constant.
			/// </summary>
			[Register("valueOf", "(Ljava/lang/String;)Lcom/zenteza/warren/Zenteza$Consent;", "")]
			public static unsafe global::Com.Zenteza.Warren.Zenteza.Consent ValueOf (string name)
			{
				IntPtr native_name = JNIEnv.NewString (name);
				try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_name);
                    var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/zenteza/warren/Zenteza$Consent;", __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Zenteza.Consent>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			[Register("values", "()[Lcom/zenteza/warren/Zenteza$Consent;", "")]
			public static unsafe global::Com.Zenteza.Warren.Zenteza.Consent[] Values ()
			{
                var __rm = _members.StaticMethods.InvokeObjectMethod("values.()[Lcom/zenteza/warren/Zenteza$Consent;", null);
                // GetArray builds a managed Consent array from the returned Java array and takes
                // over its local reference through TransferLocalRef.
                return (global::Com.Zenteza.Warren.Zenteza.Consent[]) JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Zenteza.Warren.Zenteza.Consent));
			}

			[Register ("OPTED_IN")]
			public static unsafe global::Com.Zenteza.Warren.Zenteza.Consent OptedIn {
				get {
                    // Reads the Java static field on every access rather than caching a peer in
                    // managed code.
                    var __rm = _members.StaticFields.GetObjectValue("OPTED_IN.Lcom/zenteza/warren/Zenteza$Consent;");
                    return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Zenteza.Consent>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("OPTED_OUT")]
			public static unsafe global::Com.Zenteza.Warren.Zenteza.Consent OptedOut {
				get {
                    // Mirrors OptedIn, reading the OPTED_OUT field through the same member table
                    // on every access.
                    var __rm = _members.StaticFields.GetObjectValue("OPTED_OUT.Lcom/zenteza/warren/Zenteza$Consent;");
                    return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Zenteza.Consent>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
		}
	}
}
