/*
 * Wraps a Java WebViewClient subclass so managed code can call its setters and managed subclasses
 * can override them. Each public virtual method packs its arguments into a stack array of JNI
 * values in signature order and invokes the Java method by name and signature through the shared
 * _members table. For the opposite direction, each Get...Handler builds and caches one delegate
 * for an n_ callback. When Java calls a registered method on an object that has a managed
 * subclass, that callback finds the managed peer from the native this pointer, turns the JNI
 * arguments into managed strings and objects, and calls the virtual method. As a result, a managed
 * override also receives the calls that come from Java.
 */
using System;

using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Java.Interop;

namespace Com.Zenteza.Warren.UI.View
{
	/// <summary>
	/// With DoNotGenerateAcw=true, no Java callable wrapper is produced for this type, so it binds
	/// the existing Java class of the same JNI name.
	/// </summary>
	[global::Android.Runtime.Register ("com/zenteza/warren/ui/view/ZentezaWebClient", DoNotGenerateAcw=true)]
	public class ZentezaWebClient : global::Android.Webkit.WebViewClient, global::Com.Zenteza.Warren.UI.View.IWebViewAPI {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='ZentezaWebClient']/method[@name='setConsentStatus' and count(parameter)=5 and parameter[1][@type='boolean'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String']]"
		[Register ("setConsentStatus", "(ZLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetSetConsentStatus_ZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void SetConsentStatus (bool collectedConsent, string title, string message, string accept, string deny)
		{
			// Each string becomes a new JNI local reference before the try, and the finally
			// deletes all four, so repeated calls do not fill the local reference table.
			IntPtr native_title = JNIEnv.NewString (title);
			IntPtr native_message = JNIEnv.NewString (message);
			IntPtr native_accept = JNIEnv.NewString (accept);
			IntPtr native_deny = JNIEnv.NewString (deny);
			try {
				// The slot order must match the signature (Z then four Strings): index 0 is the
				// flag and indexes 1 to 4 are title, message, accept and deny.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (collectedConsent);
				__args [1] = new JniArgumentValue (native_title);
				__args [2] = new JniArgumentValue (native_message);
				__args [3] = new JniArgumentValue (native_accept);
				__args [4] = new JniArgumentValue (native_deny);
				// The name and signature string must match the Register attribute exactly, or the
				// method lookup on the Java class fails.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setConsentStatus.(ZLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// The references are released only after the call returns, because Java reads the
				// strings during the call.
				JNIEnv.DeleteLocalRef (native_title);
				JNIEnv.DeleteLocalRef (native_message);
				JNIEnv.DeleteLocalRef (native_accept);
				JNIEnv.DeleteLocalRef (native_deny);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='ZentezaWebClient']/method[@name='setErrorHandler' and count(parameter)=1 and parameter[1][@type='com.zenteza.warren.ui.view.WebViewAPI.WebClientErrorHandler']]"
		[Register ("setErrorHandler", "(Lcom/zenteza/warren/ui/view/WebViewAPI$WebClientErrorHandler;)V", "GetSetErrorHandler_Lcom_zenteza_warren_ui_view_WebViewAPI_WebClientErrorHandler_Handler")]
		public virtual unsafe void SetErrorHandler (global::Com.Zenteza.Warren.UI.View.IWebViewAPIWebClientErrorHandler errorHandler)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null handler is passed as a zero reference, which Java sees as null.
				__args [0] = new JniArgumentValue (errorHandler == null ? IntPtr.Zero : ((global::Java.Lang.Object) errorHandler).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setErrorHandler.(Lcom/zenteza/warren/ui/view/WebViewAPI$WebClientErrorHandler;)V", this, __args);
			} finally {
				// The handler object and its handle must stay alive until the Java call has
				// finished.
				GC.KeepAlive (errorHandler);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='ZentezaWebClient']/method[@name='setMRAIDDelegate' and count(parameter)=1 and parameter[1][@type='com.zenteza.warren.ui.view.WebViewAPI.MRAIDDelegate']]"
		[Register ("setMRAIDDelegate", "(Lcom/zenteza/warren/ui/view/WebViewAPI$MRAIDDelegate;)V", "GetSetMRAIDDelegate_Lcom_zenteza_warren_ui_view_WebViewAPI_MRAIDDelegate_Handler")]
		public virtual unsafe void SetMRAIDDelegate (global::Com.Zenteza.Warren.UI.View.IWebViewAPIMRAIDDelegate MRAIDDelegate)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// This follows the same null-to-zero rule as SetErrorHandler. The delegate's
				// handle is read only when the argument is not null.
				__args [0] = new JniArgumentValue (MRAIDDelegate == null ? IntPtr.Zero : ((global::Java.Lang.Object) MRAIDDelegate).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setMRAIDDelegate.(Lcom/zenteza/warren/ui/view/WebViewAPI$MRAIDDelegate;)V", this, __args);
			} finally {
				GC.KeepAlive (MRAIDDelegate);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='ZentezaWebClient']/method[@name='setWebViewObserver' and count(parameter)=1 and parameter[1][@type='com.zenteza.warren.omsdk.WebViewObserver']]"
		[Register ("setWebViewObserver", "(Lcom/zenteza/warren/omsdk/WebViewObserver;)V", "GetSetWebViewObserver_Lcom_zenteza_warren_omsdk_WebViewObserver_Handler")]
		public virtual unsafe void SetWebViewObserver (global::Com.Zenteza.Warren.Omsdk.IWebViewObserver webViewObserver)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (webViewObserver == null ? IntPtr.Zero : ((global::Java.Lang.Object) webViewObserver).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setWebViewObserver.(Lcom/zenteza/warren/omsdk/WebViewObserver;)V", this, __args);
			} finally {
				// The observer is kept reachable until the JNI call that uses its handle has
				// returned.
				GC.KeepAlive (webViewObserver);
			}
		}

		/// <summary>
		/// Every read fetches the Java static field TAG again. TransferLocalRef lets GetString
		/// release the local reference after copying the value into a new managed string.
		/// </summary>
		[global::Android.Runtime.Register ("TAG")]
		public static string Tag {
			get {
				return global::Android.Runtime.JNIEnv.GetString (_members.StaticFields.GetObjectValue ("TAG.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// This returns the cached class handle from _members, the same one ThresholdClass uses.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares ThresholdClass and ThresholdType with the object's real type to
		/// decide whether a call should dispatch virtually on the Java side.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// This constructor wraps an existing Java object. The transfer value says whether this
		/// wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected ZentezaWebClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The cached marshalling delegate stays null until the runtime first asks for the handler.
		/// Keeping it in a static field stops it from being collected while native code can still
		/// call it.
		/// </summary>
		static Delegate cb_notifyPropertiesChange_Z;
#pragma warning disable 0169
		static Delegate GetNotifyPropertiesChange_ZHandler ()
		{
			if (cb_notifyPropertiesChange_Z == null)
				cb_notifyPropertiesChange_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_NotifyPropertiesChange_Z);
			return cb_notifyPropertiesChange_Z;
		}

		/// <summary>
		/// The native pointer is turned back into the managed peer. DoNotTransfer is used because
		/// the reference belongs to the calling JNI frame and must not be freed here.
		/// </summary>
		static void n_NotifyPropertiesChange_Z (IntPtr jnienv, IntPtr native__this, bool skipCmdQueue)
		{
			global::Com.Zenteza.Warren.UI.View.ZentezaWebClient __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.ZentezaWebClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// This is a virtual call, so a managed subclass override runs when Java invokes
			// notifyPropertiesChange.
			__this.NotifyPropertiesChange (skipCmdQueue);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='ZentezaWebClient']/method[@name='notifyPropertiesChange' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("notifyPropertiesChange", "(Z)V", "GetNotifyPropertiesChange_ZHandler")]
		public virtual unsafe void NotifyPropertiesChange (bool skipCmdQueue)
		{
			// Only a bool is passed, so no local references need deleting and no managed argument
			// needs keeping alive.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (skipCmdQueue);
			// For a managed subclass, Java.Interop calls the Java method non-virtually here.
			// Without that, a managed override that calls base would be sent back into itself
			// through the Java virtual dispatch.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("notifyPropertiesChange.(Z)V", this, __args);
		}

		static Delegate cb_setAdVisibility_Z;
#pragma warning disable 0169
		static Delegate GetSetAdVisibility_ZHandler ()
		{
			if (cb_setAdVisibility_Z == null)
				cb_setAdVisibility_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetAdVisibility_Z);
			return cb_setAdVisibility_Z;
		}

		static void n_SetAdVisibility_Z (IntPtr jnienv, IntPtr native__this, bool isViewable)
		{
			global::Com.Zenteza.Warren.UI.View.ZentezaWebClient __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.ZentezaWebClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// This forwards the visibility flag from Java to the managed virtual, so an override
			// sees each change Java reports.
			__this.SetAdVisibility (isViewable);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='ZentezaWebClient']/method[@name='setAdVisibility' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setAdVisibility", "(Z)V", "GetSetAdVisibility_ZHandler")]
		public virtual unsafe void SetAdVisibility (bool isViewable)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (isViewable);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setAdVisibility.(Z)V", this, __args);
		}

		static Delegate cb_setConsentStatus_ZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetConsentStatus_ZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setConsentStatus_ZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setConsentStatus_ZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZLLLL_V) n_SetConsentStatus_ZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_setConsentStatus_ZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// The four strings are copied into managed strings with DoNotTransfer because Java owns
		/// those references. A zero reference yields a null managed string.
		/// </summary>
		static void n_SetConsentStatus_ZLjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, bool collectedConsent, IntPtr native_title, IntPtr native_message, IntPtr native_accept, IntPtr native_deny)
		{
			global::Com.Zenteza.Warren.UI.View.ZentezaWebClient __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.ZentezaWebClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string title = global::Android.Runtime.JNIEnv.GetString (native_title, JniHandleOwnership.DoNotTransfer);
			string message = global::Android.Runtime.JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			string accept = global::Android.Runtime.JNIEnv.GetString (native_accept, JniHandleOwnership.DoNotTransfer);
			string deny = global::Android.Runtime.JNIEnv.GetString (native_deny, JniHandleOwnership.DoNotTransfer);
			// The managed virtual receives the same flag and string order that the Java caller
			// used.
			__this.SetConsentStatus (collectedConsent, title, message, accept, deny);
		}
#pragma warning restore 0169

		static Delegate cb_setErrorHandler_Lcom_zenteza_warren_ui_view_WebViewAPI_WebClientErrorHandler_;
#pragma warning disable 0169
		static Delegate GetSetErrorHandler_Lcom_zenteza_warren_ui_view_WebViewAPI_WebClientErrorHandler_Handler ()
		{
			if (cb_setErrorHandler_Lcom_zenteza_warren_ui_view_WebViewAPI_WebClientErrorHandler_ == null)
				cb_setErrorHandler_Lcom_zenteza_warren_ui_view_WebViewAPI_WebClientErrorHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetErrorHandler_Lcom_zenteza_warren_ui_view_WebViewAPI_WebClientErrorHandler_);
			return cb_setErrorHandler_Lcom_zenteza_warren_ui_view_WebViewAPI_WebClientErrorHandler_;
		}

		static void n_SetErrorHandler_Lcom_zenteza_warren_ui_view_WebViewAPI_WebClientErrorHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_errorHandler)
		{
			global::Com.Zenteza.Warren.UI.View.ZentezaWebClient __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.ZentezaWebClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The handler reference is turned into its managed interface peer without taking
			// ownership. A zero reference gives null.
			global::Com.Zenteza.Warren.UI.View.IWebViewAPIWebClientErrorHandler errorHandler = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.IWebViewAPIWebClientErrorHandler> (native_errorHandler, JniHandleOwnership.DoNotTransfer);
			__this.SetErrorHandler (errorHandler);
		}
#pragma warning restore 0169

		static Delegate cb_setMRAIDDelegate_Lcom_zenteza_warren_ui_view_WebViewAPI_MRAIDDelegate_;
#pragma warning disable 0169
		static Delegate GetSetMRAIDDelegate_Lcom_zenteza_warren_ui_view_WebViewAPI_MRAIDDelegate_Handler ()
		{
			if (cb_setMRAIDDelegate_Lcom_zenteza_warren_ui_view_WebViewAPI_MRAIDDelegate_ == null)
				cb_setMRAIDDelegate_Lcom_zenteza_warren_ui_view_WebViewAPI_MRAIDDelegate_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetMRAIDDelegate_Lcom_zenteza_warren_ui_view_WebViewAPI_MRAIDDelegate_);
			return cb_setMRAIDDelegate_Lcom_zenteza_warren_ui_view_WebViewAPI_MRAIDDelegate_;
		}

		static void n_SetMRAIDDelegate_Lcom_zenteza_warren_ui_view_WebViewAPI_MRAIDDelegate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_MRAIDDelegate)
		{
			global::Com.Zenteza.Warren.UI.View.ZentezaWebClient __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.ZentezaWebClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The delegate is resolved to its managed peer in the same way before it is forwarded.
			global::Com.Zenteza.Warren.UI.View.IWebViewAPIMRAIDDelegate MRAIDDelegate = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.IWebViewAPIMRAIDDelegate> (native_MRAIDDelegate, JniHandleOwnership.DoNotTransfer);
			__this.SetMRAIDDelegate (MRAIDDelegate);
		}
#pragma warning restore 0169

		static Delegate cb_setWebViewObserver_Lcom_zenteza_warren_omsdk_WebViewObserver_;
#pragma warning disable 0169
		static Delegate GetSetWebViewObserver_Lcom_zenteza_warren_omsdk_WebViewObserver_Handler ()
		{
			if (cb_setWebViewObserver_Lcom_zenteza_warren_omsdk_WebViewObserver_ == null)
				cb_setWebViewObserver_Lcom_zenteza_warren_omsdk_WebViewObserver_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetWebViewObserver_Lcom_zenteza_warren_omsdk_WebViewObserver_);
			return cb_setWebViewObserver_Lcom_zenteza_warren_omsdk_WebViewObserver_;
		}

		static void n_SetWebViewObserver_Lcom_zenteza_warren_omsdk_WebViewObserver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_webViewObserver)
		{
			global::Com.Zenteza.Warren.UI.View.ZentezaWebClient __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.ZentezaWebClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The observer is resolved to its managed peer before it is handed to the virtual
			// setter, which an override may replace.
			global::Com.Zenteza.Warren.Omsdk.IWebViewObserver webViewObserver = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Omsdk.IWebViewObserver> (native_webViewObserver, JniHandleOwnership.DoNotTransfer);
			__this.SetWebViewObserver (webViewObserver);
		}
#pragma warning restore 0169

		/// <summary>
		/// This peer table for the JNI class backs every call, field read and class handle in this
		/// wrapper. It is also the source of ThresholdType, which the virtual-versus-non-virtual
		/// choice depends on.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/ui/view/ZentezaWebClient", typeof (ZentezaWebClient));
	}
}
