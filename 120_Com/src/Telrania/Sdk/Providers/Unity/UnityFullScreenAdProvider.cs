/*
 * Lets managed code call a Java full-screen ad provider class through JNI, and lets Java calls on
 * a managed subclass reach its C# overrides. Each Java method has two parts. A public virtual
 * member finds the Java method in the shared _members table by its name-and-signature __id and
 * invokes it virtually on the Java object. A static n_ callback turns the incoming Java handle
 * back into the managed object and calls that virtual member. Each Register attribute names a
 * Get...Handler, which builds the callback delegate on first use and caches it in a static field.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telrania.Sdk.Providers.Unity {
	[Register ("com/telrania/sdk/providers/unity/UnityFullScreenAdProvider", DoNotGenerateAcw = true)]
	public class UnityFullScreenAdProvider : Java.Lang.Object, Com.Telrania.Sdk.Common.Proguard.IKeepMethods {
		/// <summary>
		/// Holds the per-type JNI class and method lookups; every member below resolves its Java
		/// method through this table using its __id string.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/telrania/sdk/providers/unity/UnityFullScreenAdProvider", typeof (UnityFullScreenAdProvider));

		/// <summary>
		/// These cached callback delegates start null, are created by the matching Get...Handler on
		/// first request and are reused afterwards.
		/// </summary>
		static Delegate cb_getAdType;
		static Delegate cb_getBidderToken;
		static Delegate cb_getName;
		static Delegate cb_destroy;
		static Delegate cb_load_Landroid_content_Context_Ljava_lang_String_;
		static Delegate cb_setListener_Lcom_telrania_sdk_mediation_AdListener_;
		static Delegate cb_showAd_Landroid_content_Context_;

		/// <summary>
		/// This is the raw JNI class handle from the same peer type that ThresholdClass returns.
		/// </summary>
		internal static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over the given
		/// reference or leaves it with the caller.
		/// </summary>
		protected UnityFullScreenAdProvider (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static Delegate GetGetAdTypeHandler ()
		{
			// The check and the assignment are not locked, so two threads may each build a
			// delegate; the later assignment wins, and both wrap n_GetAdType.
			if (cb_getAdType == null)
				cb_getAdType = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetAdType));
			return cb_getAdType;
		}

		static nint n_GetAdType (nint jnienv, nint native__this)
		{
			// DoNotTransfer is used because the this-handle belongs to the JNI call, so the
			// wrapper must not release it.
			var __this = Java.Lang.Object.GetObject<UnityFullScreenAdProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java receives a fresh local reference to the AdType object, separate from the one
			// the managed wrapper keeps.
			return JNIEnv.ToLocalJniHandle (__this.AdType);
		}

		public virtual unsafe Com.Telrania.Sdk.Mediation.AdType AdType {
			[Register ("getAdType", "()Lcom/telrania/sdk/mediation/AdType;", "GetGetAdTypeHandler")]
			get {
				const string __id = "getAdType.()Lcom/telrania/sdk/mediation/AdType;";
				// The call dispatches virtually, so an override of getAdType in a Java subclass
				// runs; null is passed because the method takes no arguments.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// With TransferLocalRef the wrapper takes ownership of the returned local
				// reference, so the caller must not delete it separately.
				return Java.Lang.Object.GetObject<Com.Telrania.Sdk.Mediation.AdType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetBidderTokenHandler ()
		{
			if (cb_getBidderToken == null)
				cb_getBidderToken = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetBidderToken));
			return cb_getBidderToken;
		}

		static nint n_GetBidderToken (nint jnienv, nint native__this)
		{
			var __this = Java.Lang.Object.GetObject<UnityFullScreenAdProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed token into a new Java string local reference, which is returned
			// to the Java caller.
			return JNIEnv.NewString (__this.BidderToken);
		}

		public virtual unsafe string BidderToken {
			[Register ("getBidderToken", "()Ljava/lang/String;", "GetGetBidderTokenHandler")]
			get {
				const string __id = "getBidderToken.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// With TransferLocalRef the conversion takes responsibility for the returned local
				// reference along with the string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetName));
			return cb_getName;
		}

		static nint n_GetName (nint jnienv, nint native__this)
		{
			var __this = Java.Lang.Object.GetObject<UnityFullScreenAdProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Name);
		}

		public virtual unsafe string Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				const string __id = "getName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The connector is empty, so no callback is registered and C# cannot override this; it
		/// calls the static Java method.
		/// </summary>
		public static unsafe string SdkVersion {
			[Register ("getSdkVersion", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getSdkVersion.()Ljava/lang/String;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetDestroyHandler ()
		{
			if (cb_destroy == null)
				cb_destroy = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_Destroy));
			return cb_destroy;
		}

		static void n_Destroy (nint jnienv, nint native__this)
		{
			var __this = Java.Lang.Object.GetObject<UnityFullScreenAdProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A Java call to destroy() reaches the managed override here, or the base Destroy,
			// which calls back into Java.
			__this.Destroy ();
		}

		[Register ("destroy", "()V", "GetDestroyHandler")]
		public virtual unsafe void Destroy ()
		{
			const string __id = "destroy.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate GetLoad_Landroid_content_Context_Ljava_lang_String_Handler ()
		{
			if (cb_load_Landroid_content_Context_Ljava_lang_String_ == null)
				cb_load_Landroid_content_Context_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_Load_Landroid_content_Context_Ljava_lang_String_));
			return cb_load_Landroid_content_Context_Ljava_lang_String_;
		}

		static void n_Load_Landroid_content_Context_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_p0, nint native_p1)
		{
			var __this = Java.Lang.Object.GetObject<UnityFullScreenAdProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer is used because the Java caller still owns native_p1.
			var p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Load (p0, p1);
		}

		[Register ("load", "(Landroid/content/Context;Ljava/lang/String;)V", "GetLoad_Landroid_content_Context_Ljava_lang_String_Handler")]
		public virtual unsafe void Load (Android.Content.Context p0, string p1)
		{
			const string __id = "load.(Landroid/content/Context;Ljava/lang/String;)V";
			// The Java string is created before the try, and the finally deletes it after the
			// call, so each Load makes one local reference and frees it.
			nint native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null context becomes a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				// Keeps p0 reachable until the Java call returns, so the garbage collector cannot
				// free its handle mid-call.
				GC.KeepAlive (p0);
			}
		}

		static Delegate GetSetListener_Lcom_telrania_sdk_mediation_AdListener_Handler ()
		{
			if (cb_setListener_Lcom_telrania_sdk_mediation_AdListener_ == null)
				cb_setListener_Lcom_telrania_sdk_mediation_AdListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetListener_Lcom_telrania_sdk_mediation_AdListener_));
			return cb_setListener_Lcom_telrania_sdk_mediation_AdListener_;
		}

		static void n_SetListener_Lcom_telrania_sdk_mediation_AdListener_ (nint jnienv, nint native__this, nint native_p0)
		{
			var __this = Java.Lang.Object.GetObject<UnityFullScreenAdProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Resolves the Java listener handle to a managed IAdListener before the managed
			// SetListener receives it.
			var p0 = Java.Lang.Object.GetObject<Com.Telrania.Sdk.Mediation.IAdListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetListener (p0);
		}

		[Register ("setListener", "(Lcom/telrania/sdk/mediation/AdListener;)V", "GetSetListener_Lcom_telrania_sdk_mediation_AdListener_Handler")]
		public virtual unsafe void SetListener (Com.Telrania.Sdk.Mediation.IAdListener p0)
		{
			const string __id = "setListener.(Lcom/telrania/sdk/mediation/AdListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The cast to Java.Lang.Object supplies the handle; an IAdListener implementation
				// that is not a Java.Lang.Object throws InvalidCastException here.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener reachable until the Java call returns.
				GC.KeepAlive (p0);
			}
		}

		static Delegate GetShowAd_Landroid_content_Context_Handler ()
		{
			if (cb_showAd_Landroid_content_Context_ == null)
				cb_showAd_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_ShowAd_Landroid_content_Context_));
			return cb_showAd_Landroid_content_Context_;
		}

		static void n_ShowAd_Landroid_content_Context_ (nint jnienv, nint native__this, nint native_p0)
		{
			var __this = Java.Lang.Object.GetObject<UnityFullScreenAdProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			// A Java call to showAd reaches the managed override with the context resolved as
			// above.
			__this.ShowAd (p0);
		}

		[Register ("showAd", "(Landroid/content/Context;)V", "GetShowAd_Landroid_content_Context_Handler")]
		public virtual unsafe void ShowAd (Android.Content.Context p0)
		{
			const string __id = "showAd.(Landroid/content/Context;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// As in Load, a null context becomes a Java null, and the finally keeps p0 alive
				// for the duration of the call.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}
	}
}
