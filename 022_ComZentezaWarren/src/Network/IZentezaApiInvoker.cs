/*
 * Lets managed code call a Java object that implements the Java interface named in the Register
 * attribute, and lets Java call managed implementations of that interface. Construction checks
 * that the handle is an instance of that interface and keeps a global reference to the object's
 * runtime class. Each outgoing method finds its Java method ID on that class the first time it
 * runs, converts its arguments to JNI values, makes the call and wraps the returned Call object as
 * an ICall. Each static n_ method goes the other way: it turns raw JNI arguments into managed
 * values, calls the managed implementation and returns its result as a local JNI handle. The
 * method-ID fields, the cached delegates and the class reference are the only state kept between
 * calls.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;


namespace Com.Zenteza.Warren.Network {
	/// <summary>
	/// Wraps a Java object implementing com/zenteza/warren/network/ZentezaApi so managed code can
	/// call it; each managed method forwards to the Java method of the same name and hands back the
	/// resulting Call as a managed ICall.
	/// </summary>
	[global::Android.Runtime.Register ("com/zenteza/warren/network/ZentezaApi", DoNotGenerateAcw=true)]
	internal class IZentezaApiInvoker : global::Java.Lang.Object, global::Com.Zenteza.Warren.Network.IZentezaApi {
		/// <summary>
		/// Global reference to the runtime class of the wrapped Java object, which may be a
		/// concrete class rather than the interface itself; every method-ID lookup below uses it,
		/// and Dispose releases it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Handle of the interface class itself, taken from _members; Validate tests incoming
		/// handles against it, unlike class_ref, which comes from each instance.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Exposes the shared _members table so base-class JNI helpers resolve members against the
		/// interface's Java type.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the instance's runtime class, so calls made by the base class go to the concrete
		/// Java class behind this wrapper.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Reports the managed type registered in _members, which is this invoker type.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the managed wrapper for a Java handle, typed as the interface; transfer says
		/// whether the caller's reference is handed over or stays the caller's.
		/// </summary>
		public static global::Com.Zenteza.Warren.Network.IZentezaApi? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.IZentezaApi> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor's base-call argument, so a handle of the wrong type is
		/// rejected before the base class takes ownership of it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// For example, a handle to a java.lang.String fails the instance test and throws
			// "Unable to convert instance of type 'java.lang.String' to type
			// 'com.zenteza.warren.network.ZentezaApi'."
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.zenteza.warren.network.ZentezaApi"));
			return handle;
		}

		/// <summary>
		/// Frees the class reference before the base class releases the object handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// The zero check and the reset on the next line make a second Dispose skip
			// DeleteGlobalRef instead of freeing the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The handle is validated first, then the base constructor wraps it under the given
		/// ownership, and only then is the runtime class looked up from the wrapped handle.
		/// </summary>
		public IZentezaApiInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is valid only until the current JNI
			// frame returns.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			// A global reference is needed because class_ref is used in later calls on other
			// frames, for method-ID lookups and as ThresholdClass.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is no longer needed once the global one exists; deleting it
			// keeps the local reference table from filling up.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate over n_Ads; it stays null until the handler below is first requested.
		/// </summary>
		static Delegate? cb_ads_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
		/// <summary>
		/// Builds the delegate on first use with JNINativeWrapper.CreateDelegate and caches it, so
		/// every later request returns the same instance; the cast picks the delegate signature
		/// with three reference arguments and a reference result.
		/// </summary>
		static Delegate GetAds_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler ()
		{
			if (cb_ads_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ == null)
				cb_ads_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_Ads_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_);
			return cb_ads_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
		}

		/// <summary>
		/// Entry point for Java calling ads on a managed implementation: jnienv and native__this
		/// identify the call and the receiver, and native_p0 to native_p2 are the raw argument
		/// references.
		/// </summary>
		static IntPtr n_Ads_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			// DoNotTransfer is used here and for each argument because these references belong to
			// the Java caller and must not be freed by the managed wrappers.
			global::Com.Zenteza.Warren.Network.IZentezaApi __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.IZentezaApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// The Java JsonObject becomes its managed Gson wrapper; a null reference gives a null
			// p2.
			global::GoogleGson.JsonObject? p2 = global::Java.Lang.Object.GetObject<global::GoogleGson.JsonObject> (native_p2, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a new local reference, which the Java caller
			// receives as the return value.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Ads (p0, p1, p2));
			return __ret;
		}

		/// <summary>
		/// Method ID for ads, looked up once per instance against that instance's class_ref; zero
		/// means it has not been looked up yet.
		/// </summary>
		IntPtr id_ads_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
		/// <summary>
		/// Forwards to the Java ads method and wraps the returned Call; p0 and p1 become new Java
		/// strings for the call only, and p2 is passed through by its existing handle.
		/// </summary>
		public unsafe global::Com.Zenteza.Warren.Network.ICall Ads (string? p0, string? p1, global::GoogleGson.JsonObject? p2)
		{
			// The signature string must match the Java declaration exactly, two Strings and a
			// JsonObject returning a Call, or GetMethodID finds no method.
			if (id_ads_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ == IntPtr.Zero)
				id_ads_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ = JNIEnv.GetMethodID (class_ref, "ads", "(Ljava/lang/String;Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;");
			// Both strings are new local references owned by this method; they are deleted once
			// the Java call has returned.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Three slots, one for each parameter in the JNI signature, in the same order: index 0
			// is p0, 1 is p1, 2 is p2.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			// A null JsonObject is passed as a zero handle, which Java receives as null; a
			// non-null one passes its existing handle, which this method does not delete.
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			// CallObjectMethod returns a local reference, and TransferLocalRef hands it to the new
			// ICall wrapper, so it is not deleted here.
			global::Com.Zenteza.Warren.Network.ICall __ret = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ICall> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_ads_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_, __args), JniHandleOwnership.TransferLocalRef)!;
			// The argument strings are deleted only after the call, since Java reads them during
			// it.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Delegate over n_Config, created on first request and reused after that.
		/// </summary>
		static Delegate? cb_config_Ljava_lang_String_Lcom_google_gson_JsonObject_;
		/// <summary>
		/// Same caching as the ads handler; this cast uses the signature with two reference
		/// arguments.
		/// </summary>
		static Delegate GetConfig_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler ()
		{
			if (cb_config_Ljava_lang_String_Lcom_google_gson_JsonObject_ == null)
				cb_config_Ljava_lang_String_Lcom_google_gson_JsonObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Config_Ljava_lang_String_Lcom_google_gson_JsonObject_);
			return cb_config_Ljava_lang_String_Lcom_google_gson_JsonObject_;
		}

		/// <summary>
		/// Java-to-managed path for config: converts one string and one JsonObject, borrowing both
		/// references, and returns the managed result as a local handle.
		/// </summary>
		static IntPtr n_Config_Ljava_lang_String_Lcom_google_gson_JsonObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Zenteza.Warren.Network.IZentezaApi __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.IZentezaApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::GoogleGson.JsonObject? p1 = global::Java.Lang.Object.GetObject<global::GoogleGson.JsonObject> (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Config (p0, p1));
			return __ret;
		}

		/// <summary>
		/// Per-instance method ID for config, filled in on the first call.
		/// </summary>
		IntPtr id_config_Ljava_lang_String_Lcom_google_gson_JsonObject_;
		/// <summary>
		/// Forwards to Java config with one new string, which is freed after the call, and the
		/// JsonObject handle passed as it is, or zero for null.
		/// </summary>
		public unsafe global::Com.Zenteza.Warren.Network.ICall Config (string? p0, global::GoogleGson.JsonObject? p1)
		{
			if (id_config_Ljava_lang_String_Lcom_google_gson_JsonObject_ == IntPtr.Zero)
				id_config_Ljava_lang_String_Lcom_google_gson_JsonObject_ = JNIEnv.GetMethodID (class_ref, "config", "(Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Two slots, matching the two parameters of the config signature.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// The returned Call reference is handed to the wrapper, as in Ads.
			global::Com.Zenteza.Warren.Network.ICall __ret = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ICall> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_config_Ljava_lang_String_Lcom_google_gson_JsonObject_, __args), JniHandleOwnership.TransferLocalRef)!;
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate over n_PingTPAT, cached after first use.
		/// </summary>
		static Delegate? cb_pingTPAT_Ljava_lang_String_Ljava_lang_String_;
		static Delegate GetPingTPAT_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_pingTPAT_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_pingTPAT_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_PingTPAT_Ljava_lang_String_Ljava_lang_String_);
			return cb_pingTPAT_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for pingTPAT: both arguments are strings read from borrowed
		/// references.
		/// </summary>
		static IntPtr n_PingTPAT_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Zenteza.Warren.Network.IZentezaApi __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.IZentezaApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.PingTPAT (p0, p1));
			return __ret;
		}

		/// <summary>
		/// Per-instance method ID for pingTPAT.
		/// </summary>
		IntPtr id_pingTPAT_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Forwards two strings to Java pingTPAT; it is the only forwarding method here with no
		/// JSON or map argument.
		/// </summary>
		public unsafe global::Com.Zenteza.Warren.Network.ICall PingTPAT (string? p0, string? p1)
		{
			if (id_pingTPAT_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_pingTPAT_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "pingTPAT", "(Ljava/lang/String;Ljava/lang/String;)Lcom/zenteza/warren/network/Call;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Two slots for the two String parameters in the signature.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			global::Com.Zenteza.Warren.Network.ICall __ret = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ICall> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_pingTPAT_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef)!;
			// Both temporary strings are freed after the call returns.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Delegate over n_ReportAd, built once and reused.
		/// </summary>
		static Delegate? cb_reportAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
		static Delegate GetReportAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler ()
		{
			if (cb_reportAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ == null)
				cb_reportAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_ReportAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_);
			return cb_reportAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
		}

		/// <summary>
		/// Java-to-managed path for reportAd, converting two strings and a JsonObject the same way
		/// as n_Ads.
		/// </summary>
		static IntPtr n_ReportAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Zenteza.Warren.Network.IZentezaApi __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.IZentezaApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::GoogleGson.JsonObject? p2 = global::Java.Lang.Object.GetObject<global::GoogleGson.JsonObject> (native_p2, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ReportAd (p0, p1, p2));
			return __ret;
		}

		/// <summary>
		/// Per-instance method ID for reportAd.
		/// </summary>
		IntPtr id_reportAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
		/// <summary>
		/// Forwards to Java reportAd, following the same steps as Ads: strings are created and
		/// freed here, and the JsonObject handle is borrowed.
		/// </summary>
		public unsafe global::Com.Zenteza.Warren.Network.ICall ReportAd (string? p0, string? p1, global::GoogleGson.JsonObject? p2)
		{
			if (id_reportAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ == IntPtr.Zero)
				id_reportAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ = JNIEnv.GetMethodID (class_ref, "reportAd", "(Ljava/lang/String;Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			// Null p2 becomes a Java null; otherwise the wrapper's handle is used without being
			// copied or released.
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			global::Com.Zenteza.Warren.Network.ICall __ret = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ICall> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_reportAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_, __args), JniHandleOwnership.TransferLocalRef)!;
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Delegate over n_ReportNew, cached on first request.
		/// </summary>
		static Delegate? cb_reportNew_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		static Delegate GetReportNew_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_reportNew_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_reportNew_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_ReportNew_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
			return cb_reportNew_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		}

		static IntPtr n_ReportNew_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Zenteza.Warren.Network.IZentezaApi __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.IZentezaApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// The Java Map is exposed as a managed string-to-string dictionary backed by the
			// borrowed reference; a null reference gives a null p2.
			global::System.Collections.Generic.IDictionary<string, string>? p2 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p2, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ReportNew (p0, p1, p2));
			return __ret;
		}

		/// <summary>
		/// Per-instance method ID for reportNew, whose third parameter is a java.util.Map rather
		/// than a JsonObject.
		/// </summary>
		IntPtr id_reportNew_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Forwards to Java reportNew; unlike the JsonObject methods, the dictionary argument must
		/// be converted into a Java Map reference that this method owns.
		/// </summary>
		public unsafe global::Com.Zenteza.Warren.Network.ICall ReportNew (string? p0, string? p1, global::System.Collections.Generic.IDictionary<string, string>? p2)
		{
			if (id_reportNew_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_reportNew_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "reportNew", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Lcom/zenteza/warren/network/Call;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Produces a local Map reference for the dictionary, which is freed with the strings
			// after the call.
			IntPtr native_p2 = JavaDictionary<string, string>.ToLocalJniHandle (p2);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);
			global::Com.Zenteza.Warren.Network.ICall __ret = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ICall> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_reportNew_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef)!;
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			// Unlike the borrowed JsonObject handles in the other methods, this Map reference was
			// created here, so it is deleted here too.
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		/// <summary>
		/// Delegate over n_Ri, created once and then reused.
		/// </summary>
		static Delegate? cb_ri_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
		static Delegate GetRi_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler ()
		{
			if (cb_ri_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ == null)
				cb_ri_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_Ri_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_);
			return cb_ri_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
		}

		/// <summary>
		/// Java-to-managed path for ri, with the same argument handling as n_Ads.
		/// </summary>
		static IntPtr n_Ri_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Zenteza.Warren.Network.IZentezaApi __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.IZentezaApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::GoogleGson.JsonObject? p2 = global::Java.Lang.Object.GetObject<global::GoogleGson.JsonObject> (native_p2, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Ri (p0, p1, p2));
			return __ret;
		}

		/// <summary>
		/// Per-instance method ID for ri.
		/// </summary>
		IntPtr id_ri_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
		/// <summary>
		/// Forwards to Java ri with the same two-strings-plus-JsonObject calling steps as Ads and
		/// ReportAd.
		/// </summary>
		public unsafe global::Com.Zenteza.Warren.Network.ICall Ri (string? p0, string? p1, global::GoogleGson.JsonObject? p2)
		{
			if (id_ri_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ == IntPtr.Zero)
				id_ri_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ = JNIEnv.GetMethodID (class_ref, "ri", "(Ljava/lang/String;Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			// The returned local reference belongs to the ICall wrapper from this point on.
			global::Com.Zenteza.Warren.Network.ICall __ret = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ICall> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_ri_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_, __args), JniHandleOwnership.TransferLocalRef)!;
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Delegate over n_SendLog, cached after first use.
		/// </summary>
		static Delegate? cb_sendLog_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
		static Delegate GetSendLog_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler ()
		{
			if (cb_sendLog_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ == null)
				cb_sendLog_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_SendLog_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_);
			return cb_sendLog_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
		}

		/// <summary>
		/// Java-to-managed path for sendLog, converting two strings and a JsonObject from borrowed
		/// references.
		/// </summary>
		static IntPtr n_SendLog_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Zenteza.Warren.Network.IZentezaApi __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.IZentezaApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::GoogleGson.JsonObject? p2 = global::Java.Lang.Object.GetObject<global::GoogleGson.JsonObject> (native_p2, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SendLog (p0, p1, p2));
			return __ret;
		}

		/// <summary>
		/// Per-instance method ID for sendLog.
		/// </summary>
		IntPtr id_sendLog_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
		/// <summary>
		/// Forwards to Java sendLog; only the two strings made here are freed afterwards.
		/// </summary>
		public unsafe global::Com.Zenteza.Warren.Network.ICall SendLog (string? p0, string? p1, global::GoogleGson.JsonObject? p2)
		{
			if (id_sendLog_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ == IntPtr.Zero)
				id_sendLog_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ = JNIEnv.GetMethodID (class_ref, "sendLog", "(Ljava/lang/String;Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			global::Com.Zenteza.Warren.Network.ICall __ret = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ICall> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_sendLog_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_, __args), JniHandleOwnership.TransferLocalRef)!;
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Delegate over n_WillPlayAd, created on first request.
		/// </summary>
		static Delegate? cb_willPlayAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
		static Delegate GetWillPlayAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler ()
		{
			if (cb_willPlayAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ == null)
				cb_willPlayAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_WillPlayAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_);
			return cb_willPlayAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
		}

		/// <summary>
		/// Java-to-managed path for willPlayAd, with the same argument handling as n_Ads.
		/// </summary>
		static IntPtr n_WillPlayAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Zenteza.Warren.Network.IZentezaApi __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.IZentezaApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::GoogleGson.JsonObject? p2 = global::Java.Lang.Object.GetObject<global::GoogleGson.JsonObject> (native_p2, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WillPlayAd (p0, p1, p2));
			return __ret;
		}

		/// <summary>
		/// Per-instance method ID for willPlayAd.
		/// </summary>
		IntPtr id_willPlayAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_;
		/// <summary>
		/// Forwards to Java willPlayAd with the same steps as Ads.
		/// </summary>
		public unsafe global::Com.Zenteza.Warren.Network.ICall WillPlayAd (string? p0, string? p1, global::GoogleGson.JsonObject? p2)
		{
			if (id_willPlayAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ == IntPtr.Zero)
				id_willPlayAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_ = JNIEnv.GetMethodID (class_ref, "willPlayAd", "(Ljava/lang/String;Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			global::Com.Zenteza.Warren.Network.ICall __ret = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.ICall> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_willPlayAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_, __args), JniHandleOwnership.TransferLocalRef)!;
			// Freed after the call; the JsonObject handle is left to its managed wrapper.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Member table tying the Java interface name to this managed type; java_class_ref,
		/// JniPeerMembers and ThresholdType all read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/network/ZentezaApi", typeof (IZentezaApiInvoker));
	}
}
