/*
 * Wraps a Java object that implements the WebViewAPI Java interface so managed code can call it,
 * and carries Java calls on that interface back to a managed implementation. Outbound calls go
 * through the public methods: each looks up its JNI method ID on first use, packs its arguments
 * into a stack-allocated JValue array and invokes the Java method on this object's handle. Inbound
 * calls enter through the static n_ methods, whose parameters follow the JNI native callback shape
 * and which the Get...Handler methods wrap in cached delegates; each n_ method turns raw handles
 * back into managed objects and forwards to the interface. The constructor must have run before
 * any call, because every method ID lookup resolves against the class reference it creates, and
 * Dispose releases that reference.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.UI.View {
	/// <summary>
	/// Managed proxy used when a Java object is known only through the interface; DoNotGenerateAcw
	/// stops an Android callable wrapper from being created, since the Java type already exists on
	/// the Java side.
	/// </summary>
	[global::Android.Runtime.Register ("com/zenteza/warren/ui/view/WebViewAPI", DoNotGenerateAcw=true)]
	internal class IWebViewAPIInvoker : global::Java.Lang.Object, global::Com.Zenteza.Warren.UI.View.IWebViewAPI {
		/// <summary>
		/// Handle of the interface's own class as resolved by _members; Validate tests instances
		/// against it, whereas class_ref holds the wrapped object's concrete class.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete Java class, created in the constructor
		/// and deleted in Dispose; every GetMethodID call below resolves against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed object for a JNI handle; the transfer mode decides whether the
		/// caller's reference is taken over or left with the caller.
		/// </summary>
		public static global::Com.Zenteza.Warren.UI.View.IWebViewAPI GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.IWebViewAPI> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, so a Java object that does not implement the
		/// interface is rejected with an InvalidCastException naming its actual class before any
		/// peer is set up.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.zenteza.warren.ui.view.WebViewAPI"));
			return handle;
		}
		
		/// <summary>
		/// Deletes the global class reference and zeroes the field, so a repeated Dispose finds
		/// zero and does not delete it twice; the base call then releases the object handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}
		
		/// <summary>
		/// Validate is evaluated in the base initializer, so the handle is checked before the base
		/// object takes it according to transfer.
		/// </summary>
		public IWebViewAPIInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, valid only within the current JNI frame;
			// it is promoted to a global reference so the class stays usable across later calls
			// and threads, and the local one is freed at once so it does not occupy the local
			// reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Static member table keyed by the interface's JNI name; it supplies java_class_ref and
		/// the managed type reported by ThresholdType.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/ui/view/WebViewAPI", typeof (IWebViewAPIInvoker));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The base class reads ThresholdClass and ThresholdType when deciding which class to call
		/// against; this invoker reports the concrete class held in class_ref.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The delegate is held in a static field so it is built once and stays reachable for as
		/// long as native code may call it.
		/// </summary>
		static Delegate cb_notifyPropertiesChange_Z;
#pragma warning disable 0169
		/// <summary>
		/// The null check takes no lock, so two threads may each build a delegate; both wrap the
		/// same n_ method, so either one serves.
		/// </summary>
		static Delegate GetNotifyPropertiesChange_ZHandler ()
		{
			if (cb_notifyPropertiesChange_Z == null)
				cb_notifyPropertiesChange_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_NotifyPropertiesChange_Z);
			return cb_notifyPropertiesChange_Z;
		}

		/// <summary>
		/// Finds the managed object behind native__this without taking over its reference, since
		/// the JNI caller still owns it, and forwards the flag unchanged.
		/// </summary>
		static void n_NotifyPropertiesChange_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.IWebViewAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).NotifyPropertiesChange (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache of the method ID; zero means not looked up yet. The signature (Z)V
		/// means one boolean argument and a void return.
		/// </summary>
		IntPtr id_notifyPropertiesChange_Z;
		public unsafe void NotifyPropertiesChange (bool p0)
		{
			if (id_notifyPropertiesChange_Z == IntPtr.Zero)
				id_notifyPropertiesChange_Z = JNIEnv.GetMethodID (class_ref, "notifyPropertiesChange", "(Z)V");
			// One stack slot holds the boolean; stackalloc memory ends with the method, so nothing
			// needs freeing after the call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_notifyPropertiesChange_Z, __args);
		}

		static Delegate cb_setAdVisibility_Z;
#pragma warning disable 0169
		static Delegate GetSetAdVisibility_ZHandler ()
		{
			if (cb_setAdVisibility_Z == null)
				cb_setAdVisibility_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetAdVisibility_Z);
			return cb_setAdVisibility_Z;
		}

		/// <summary>
		/// Same pattern as n_NotifyPropertiesChange_Z: resolves the peer with DoNotTransfer and
		/// forwards the boolean.
		/// </summary>
		static void n_SetAdVisibility_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.IWebViewAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetAdVisibility (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached on first call, with signature (Z)V like notifyPropertiesChange.
		/// </summary>
		IntPtr id_setAdVisibility_Z;
		public unsafe void SetAdVisibility (bool p0)
		{
			if (id_setAdVisibility_Z == IntPtr.Zero)
				id_setAdVisibility_Z = JNIEnv.GetMethodID (class_ref, "setAdVisibility", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setAdVisibility_Z, __args);
		}

		static Delegate cb_setConsentStatus_ZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetConsentStatus_ZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setConsentStatus_ZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setConsentStatus_ZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, IntPtr, IntPtr, IntPtr, IntPtr>) n_SetConsentStatus_ZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_setConsentStatus_ZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Each of the four Java string handles is copied into a managed string before the forward
		/// call; DoNotTransfer leaves those local references owned by the JNI frame, so this method
		/// does not delete them.
		/// </summary>
		static void n_SetConsentStatus_ZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, bool p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4)
		{
			global::Com.Zenteza.Warren.UI.View.IWebViewAPI __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.IWebViewAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.String p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::System.String p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			global::System.String p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			global::System.String p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
			__this.SetConsentStatus (p0, p1, p2, p3, p4);
		}
#pragma warning restore 0169

		/// <summary>
		/// The signature lists a boolean followed by four java.lang.String parameters with a void
		/// return; the ID is fetched on the first call and reused afterwards.
		/// </summary>
		IntPtr id_setConsentStatus_ZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		public unsafe void SetConsentStatus (bool p0, string p1, string p2, string p3, string p4)
		{
			if (id_setConsentStatus_ZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setConsentStatus_ZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setConsentStatus", "(ZLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
			// Each managed string becomes a new Java local reference, which this method owns and
			// must delete after the call.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			IntPtr native_p4 = JNIEnv.NewString (p4);
			// Five slots in signature order: the boolean in slot 0, then the four string handles
			// in parameter order.
			JValue* __args = stackalloc JValue [5];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);
			__args [3] = new JValue (native_p3);
			__args [4] = new JValue (native_p4);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setConsentStatus_ZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args);
			// Deleted only after CallVoidMethod returns, since the Java method reads the strings
			// during the call.
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			JNIEnv.DeleteLocalRef (native_p3);
			JNIEnv.DeleteLocalRef (native_p4);
		}

		static Delegate cb_setErrorHandler_Lcom_zenteza_warren_ui_view_WebViewAPI_WebClientErrorHandler_;
#pragma warning disable 0169
		static Delegate GetSetErrorHandler_Lcom_zenteza_warren_ui_view_WebViewAPI_WebClientErrorHandler_Handler ()
		{
			if (cb_setErrorHandler_Lcom_zenteza_warren_ui_view_WebViewAPI_WebClientErrorHandler_ == null)
				cb_setErrorHandler_Lcom_zenteza_warren_ui_view_WebViewAPI_WebClientErrorHandler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetErrorHandler_Lcom_zenteza_warren_ui_view_WebViewAPI_WebClientErrorHandler_);
			return cb_setErrorHandler_Lcom_zenteza_warren_ui_view_WebViewAPI_WebClientErrorHandler_;
		}

		static void n_SetErrorHandler_Lcom_zenteza_warren_ui_view_WebViewAPI_WebClientErrorHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zenteza.Warren.UI.View.IWebViewAPI __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.IWebViewAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The handler handle is resolved to its managed object without taking over the
			// reference, then passed on with the peer.
			global::Com.Zenteza.Warren.UI.View.IWebViewAPIWebClientErrorHandler p0 = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.IWebViewAPIWebClientErrorHandler> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetErrorHandler (p0);
		}
#pragma warning restore 0169

		IntPtr id_setErrorHandler_Lcom_zenteza_warren_ui_view_WebViewAPI_WebClientErrorHandler_;
		public unsafe void SetErrorHandler (global::Com.Zenteza.Warren.UI.View.IWebViewAPIWebClientErrorHandler p0)
		{
			// The nested Java interface is named with a dollar sign in the JNI signature,
			// WebViewAPI$WebClientErrorHandler.
			if (id_setErrorHandler_Lcom_zenteza_warren_ui_view_WebViewAPI_WebClientErrorHandler_ == IntPtr.Zero)
				id_setErrorHandler_Lcom_zenteza_warren_ui_view_WebViewAPI_WebClientErrorHandler_ = JNIEnv.GetMethodID (class_ref, "setErrorHandler", "(Lcom/zenteza/warren/ui/view/WebViewAPI$WebClientErrorHandler;)V");
			JValue* __args = stackalloc JValue [1];
			// A null handler is sent as a null Java reference; otherwise the object's existing
			// handle is passed without creating a new reference, so nothing is deleted after the
			// call.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setErrorHandler_Lcom_zenteza_warren_ui_view_WebViewAPI_WebClientErrorHandler_, __args);
		}

		static Delegate cb_setMRAIDDelegate_Lcom_zenteza_warren_ui_view_WebViewAPI_MRAIDDelegate_;
#pragma warning disable 0169
		static Delegate GetSetMRAIDDelegate_Lcom_zenteza_warren_ui_view_WebViewAPI_MRAIDDelegate_Handler ()
		{
			if (cb_setMRAIDDelegate_Lcom_zenteza_warren_ui_view_WebViewAPI_MRAIDDelegate_ == null)
				cb_setMRAIDDelegate_Lcom_zenteza_warren_ui_view_WebViewAPI_MRAIDDelegate_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMRAIDDelegate_Lcom_zenteza_warren_ui_view_WebViewAPI_MRAIDDelegate_);
			return cb_setMRAIDDelegate_Lcom_zenteza_warren_ui_view_WebViewAPI_MRAIDDelegate_;
		}

		static void n_SetMRAIDDelegate_Lcom_zenteza_warren_ui_view_WebViewAPI_MRAIDDelegate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zenteza.Warren.UI.View.IWebViewAPI __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.IWebViewAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Resolved the same way as the error handler in n_SetErrorHandler, with DoNotTransfer.
			global::Com.Zenteza.Warren.UI.View.IWebViewAPIMRAIDDelegate p0 = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.IWebViewAPIMRAIDDelegate> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetMRAIDDelegate (p0);
		}
#pragma warning restore 0169

		IntPtr id_setMRAIDDelegate_Lcom_zenteza_warren_ui_view_WebViewAPI_MRAIDDelegate_;
		public unsafe void SetMRAIDDelegate (global::Com.Zenteza.Warren.UI.View.IWebViewAPIMRAIDDelegate p0)
		{
			if (id_setMRAIDDelegate_Lcom_zenteza_warren_ui_view_WebViewAPI_MRAIDDelegate_ == IntPtr.Zero)
				id_setMRAIDDelegate_Lcom_zenteza_warren_ui_view_WebViewAPI_MRAIDDelegate_ = JNIEnv.GetMethodID (class_ref, "setMRAIDDelegate", "(Lcom/zenteza/warren/ui/view/WebViewAPI$MRAIDDelegate;)V");
			JValue* __args = stackalloc JValue [1];
			// Null becomes a null Java reference; a non-null delegate passes its existing handle,
			// so no local reference is created or deleted.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setMRAIDDelegate_Lcom_zenteza_warren_ui_view_WebViewAPI_MRAIDDelegate_, __args);
		}

		static Delegate cb_setWebViewObserver_Lcom_zenteza_warren_omsdk_WebViewObserver_;
#pragma warning disable 0169
		static Delegate GetSetWebViewObserver_Lcom_zenteza_warren_omsdk_WebViewObserver_Handler ()
		{
			if (cb_setWebViewObserver_Lcom_zenteza_warren_omsdk_WebViewObserver_ == null)
				cb_setWebViewObserver_Lcom_zenteza_warren_omsdk_WebViewObserver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetWebViewObserver_Lcom_zenteza_warren_omsdk_WebViewObserver_);
			return cb_setWebViewObserver_Lcom_zenteza_warren_omsdk_WebViewObserver_;
		}

		static void n_SetWebViewObserver_Lcom_zenteza_warren_omsdk_WebViewObserver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zenteza.Warren.UI.View.IWebViewAPI __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.IWebViewAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The observer handle is resolved to a managed IWebViewObserver with DoNotTransfer
			// before forwarding.
			global::Com.Zenteza.Warren.Omsdk.IWebViewObserver p0 = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Omsdk.IWebViewObserver> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetWebViewObserver (p0);
		}
#pragma warning restore 0169

		IntPtr id_setWebViewObserver_Lcom_zenteza_warren_omsdk_WebViewObserver_;
		public unsafe void SetWebViewObserver (global::Com.Zenteza.Warren.Omsdk.IWebViewObserver p0)
		{
			if (id_setWebViewObserver_Lcom_zenteza_warren_omsdk_WebViewObserver_ == IntPtr.Zero)
				id_setWebViewObserver_Lcom_zenteza_warren_omsdk_WebViewObserver_ = JNIEnv.GetMethodID (class_ref, "setWebViewObserver", "(Lcom/zenteza/warren/omsdk/WebViewObserver;)V");
			JValue* __args = stackalloc JValue [1];
			// Same null handling as the other setters: zero for null, the object's own handle
			// otherwise.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setWebViewObserver_Lcom_zenteza_warren_omsdk_WebViewObserver_, __args);
		}

	}
}
