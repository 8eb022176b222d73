/*
 * Lets managed code call onReceivedError and onWebRenderingProcessGone on a Java object that
 * implements the nested WebViewAPI$WebClientErrorHandler interface, and routes Java calls of both
 * methods back to a managed implementation. The constructor checks the handle and stores a global
 * reference to the object's concrete class, which Dispose deletes; each method looks up its JNI
 * method ID against that class on first use and caches it per instance. Strings passed out become
 * Java local references that are deleted after the call, while object arguments go out as their
 * existing handles.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.UI.View {
	[global::Android.Runtime.Register ("com/zenteza/warren/ui/view/WebViewAPI$WebClientErrorHandler", DoNotGenerateAcw=true)]
	internal class IWebViewAPIWebClientErrorHandlerInvoker : global::Java.Lang.Object, global::Com.Zenteza.Warren.UI.View.IWebViewAPIWebClientErrorHandler {
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Global reference to the concrete Java class; zero after Dispose.
		/// </summary>
		IntPtr class_ref;

		public static global::Com.Zenteza.Warren.UI.View.IWebViewAPIWebClientErrorHandler GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.IWebViewAPIWebClientErrorHandler> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Throws InvalidCastException, naming the object's real class, when the handle does
			// not implement the handler interface, so no invoker wraps a mismatched object.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.zenteza.warren.ui.view.WebViewAPI.WebClientErrorHandler"));
			return handle;
		}
		
		protected override void Dispose (bool disposing)
		{
			// Deletes the global reference only when it is still set and zeroes it, so a repeated
			// Dispose does no second delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}
		
		public IWebViewAPIWebClientErrorHandlerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference, valid only in the current JNI frame, so it
			// is copied to a global reference and the local one released.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/ui/view/WebViewAPI$WebClientErrorHandler", typeof (IWebViewAPIWebClientErrorHandlerInvoker));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		static Delegate cb_onReceivedError_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the wrapping delegate in a static field so it is created once and stays alive for
		/// native callers.
		/// </summary>
		static Delegate GetOnReceivedError_Ljava_lang_String_Handler ()
		{
			if (cb_onReceivedError_Ljava_lang_String_ == null)
				cb_onReceivedError_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnReceivedError_Ljava_lang_String_);
			return cb_onReceivedError_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java error string into a managed string with DoNotTransfer, leaving its
		/// reference with the caller, then forwards it.
		/// </summary>
		static void n_OnReceivedError_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zenteza.Warren.UI.View.IWebViewAPIWebClientErrorHandler __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.IWebViewAPIWebClientErrorHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.String p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnReceivedError (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID cache; zero until the first call, which looks up the
		/// (Ljava/lang/String;)V signature.
		/// </summary>
		IntPtr id_onReceivedError_Ljava_lang_String_;
		public unsafe void OnReceivedError (string p0)
		{
			if (id_onReceivedError_Ljava_lang_String_ == IntPtr.Zero)
				id_onReceivedError_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onReceivedError", "(Ljava/lang/String;)V");
			// Creates a Java local reference for the error text; it is released after the Java
			// method returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onReceivedError_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_onWebRenderingProcessGone_Landroid_webkit_WebView_Z;
#pragma warning disable 0169
		static Delegate GetOnWebRenderingProcessGone_Landroid_webkit_WebView_ZHandler ()
		{
			// The Func type matches the Java signature: a WebView handle and a boolean in, a
			// boolean out.
			if (cb_onWebRenderingProcessGone_Landroid_webkit_WebView_Z == null)
				cb_onWebRenderingProcessGone_Landroid_webkit_WebView_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, bool>) n_OnWebRenderingProcessGone_Landroid_webkit_WebView_Z);
			return cb_onWebRenderingProcessGone_Landroid_webkit_WebView_Z;
		}

		/// <summary>
		/// Wraps the WebView handle in its managed Android.Webkit.WebView object and passes the
		/// boolean through; the boolean the implementation returns goes back to Java unchanged.
		/// </summary>
		static bool n_OnWebRenderingProcessGone_Landroid_webkit_WebView_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Com.Zenteza.Warren.UI.View.IWebViewAPIWebClientErrorHandler __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.IWebViewAPIWebClientErrorHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Webkit.WebView p0 = global::Java.Lang.Object.GetObject<global::Android.Webkit.WebView> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.OnWebRenderingProcessGone (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_onWebRenderingProcessGone_Landroid_webkit_WebView_Z;
		public unsafe bool OnWebRenderingProcessGone (global::Android.Webkit.WebView p0, bool p1)
		{
			// The JNI signature (Landroid/webkit/WebView;Z)Z takes a WebView and a boolean and
			// returns a boolean.
			if (id_onWebRenderingProcessGone_Landroid_webkit_WebView_Z == IntPtr.Zero)
				id_onWebRenderingProcessGone_Landroid_webkit_WebView_Z = JNIEnv.GetMethodID (class_ref, "onWebRenderingProcessGone", "(Landroid/webkit/WebView;Z)Z");
			JValue* __args = stackalloc JValue [2];
			// The WebView's own handle is passed, or zero when it is null; no reference is
			// created, so none is deleted after the call.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1);
			// CallBooleanMethod returns the Java method's boolean result, which is handed back to
			// the caller as is.
			var __rm = JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_onWebRenderingProcessGone_Landroid_webkit_WebView_Z, __args);
			return __rm;
		}

	}
}
