/*
 * Lets managed code call processCommand on a Java object that implements the nested
 * WebViewAPI$MRAIDDelegate interface, and routes Java calls of that method back to a managed
 * implementation. The constructor checks the handle and keeps a global reference to the object's
 * concrete class, against which the method ID is looked up once and cached; Dispose deletes that
 * reference. Both directions carry a string and a Gson JsonObject and pass back the boolean the
 * target returns.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.UI.View {
	[global::Android.Runtime.Register ("com/zenteza/warren/ui/view/WebViewAPI$MRAIDDelegate", DoNotGenerateAcw=true)]
	internal class IWebViewAPIMRAIDDelegateInvoker : global::Java.Lang.Object, global::Com.Zenteza.Warren.UI.View.IWebViewAPIMRAIDDelegate {
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Global reference to the concrete class, owned by this instance from construction until
		/// Dispose.
		/// </summary>
		IntPtr class_ref;

		public static global::Com.Zenteza.Warren.UI.View.IWebViewAPIMRAIDDelegate GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.IWebViewAPIMRAIDDelegate> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects, with an InvalidCastException, any handle whose object does not implement
			// the nested interface; the message uses the dotted name, while the JNI name uses a
			// dollar sign.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.zenteza.warren.ui.view.WebViewAPI.MRAIDDelegate"));
			return handle;
		}
		
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}
		
		public IWebViewAPIMRAIDDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is promoted to a global one so the method ID lookup can
			// use it on later calls, then freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/ui/view/WebViewAPI$MRAIDDelegate", typeof (IWebViewAPIMRAIDDelegateInvoker));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		static Delegate cb_processCommand_Ljava_lang_String_Lcom_google_gson_JsonObject_;
#pragma warning disable 0169
		/// <summary>
		/// Built once and kept in a static field; the Func type shows the callback returns a
		/// boolean to Java.
		/// </summary>
		static Delegate GetProcessCommand_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler ()
		{
			if (cb_processCommand_Ljava_lang_String_Lcom_google_gson_JsonObject_ == null)
				cb_processCommand_Ljava_lang_String_Lcom_google_gson_JsonObject_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_ProcessCommand_Ljava_lang_String_Lcom_google_gson_JsonObject_);
			return cb_processCommand_Ljava_lang_String_Lcom_google_gson_JsonObject_;
		}

		/// <summary>
		/// The command string is copied into a managed string and the JsonObject resolved to its
		/// managed wrapper, both with DoNotTransfer, so the JNI caller keeps ownership of both
		/// handles.
		/// </summary>
		static bool n_ProcessCommand_Ljava_lang_String_Lcom_google_gson_JsonObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Zenteza.Warren.UI.View.IWebViewAPIMRAIDDelegate __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.UI.View.IWebViewAPIMRAIDDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.String p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::GoogleGson.JsonObject p1 = global::Java.Lang.Object.GetObject<global::GoogleGson.JsonObject> (native_p1, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.ProcessCommand (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// The signature takes a String and a JsonObject and returns Z, a boolean, which is why
		/// CallBooleanMethod is used below.
		/// </summary>
		IntPtr id_processCommand_Ljava_lang_String_Lcom_google_gson_JsonObject_;
		public unsafe bool ProcessCommand (string p0, global::GoogleGson.JsonObject p1)
		{
			if (id_processCommand_Ljava_lang_String_Lcom_google_gson_JsonObject_ == IntPtr.Zero)
				id_processCommand_Ljava_lang_String_Lcom_google_gson_JsonObject_ = JNIEnv.GetMethodID (class_ref, "processCommand", "(Ljava/lang/String;Lcom/google/gson/JsonObject;)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			// The JsonObject's existing handle is passed, or zero for null, so only the string
			// needs deleting afterwards.
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// The result is held in __rm so the string's local reference can be deleted after the
			// call and before the method returns.
			var __rm = JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_processCommand_Ljava_lang_String_Lcom_google_gson_JsonObject_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

	}
}
