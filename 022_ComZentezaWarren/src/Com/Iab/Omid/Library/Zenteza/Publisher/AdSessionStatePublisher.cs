/*
 * Exposes a Java abstract class to managed code through JNI and lets managed subclasses override
 * its members. Each public member builds a JNI argument array, turns strings and object arguments
 * into JNI handles, and calls the Java method by its name-and-signature string through the shared
 * _members table. The reverse path runs through the static Get...Handler methods, which build and
 * cache delegates to the n_ methods in the cb_ fields. An n_ method finds the managed peer for the
 * Java object and calls the overridable member on it. A managed instance needs a non-zero Handle
 * before any member is called, and the invoker class at the end wraps Java instances that have no
 * more specific managed type.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Iab.Omid.Library.Zenteza.Publisher
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']"
	[global::Android.Runtime.Register ("com/iab/omid/library/zenteza/publisher/AdSessionStatePublisher", DoNotGenerateAcw=true)]
	public abstract class AdSessionStatePublisher : global::Java.Lang.Object {

		/// <summary>
		/// Shared lookup table for this Java class, keyed by its JNI class name and this managed
		/// type; every call below finds its Java method through it by name plus JNI signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/iab/omid/library/zenteza/publisher/AdSessionStatePublisher", typeof (AdSessionStatePublisher));

		/// <summary>
		/// Raw JNI class handle of the bound Java class, for internal code that needs the jclass
		/// itself rather than a wrapper.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returning the static table gives every instance of this exact type the same method
		/// lookups; the invoker class overrides this with a table keyed to its own type.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, marks the boundary between this binding and managed
		/// subclasses, which the runtime uses to choose how a Java call is dispatched.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// When an instance's runtime type equals this type, calls go virtually to the Java object;
		/// for a managed subclass the runtime calls this class's Java implementation non-virtually,
		/// so an override that calls base does not loop back into itself.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this peer takes over the given
		/// reference or leaves it with the caller.
		/// </summary>
		protected AdSessionStatePublisher (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']/constructor[@name='AdSessionStatePublisher' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe AdSessionStatePublisher () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Passed to both creation steps below; it must match the Java constructor's signature
			// exactly or the constructor is not found.
			const string __id = "()V";

			// A non-zero handle means the Java object already exists, for example when Java
			// created the object and the runtime is building its managed peer, so creating a
			// second Java object is skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Uses the runtime type rather than this class, so a managed subclass gets an instance
			// of its own Java class; the abstract Java class itself cannot be instantiated.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// Takes ownership of the new local reference before the Java constructor runs, so the
			// peer already holds its handle when that constructor executes.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor on the allocated object; until it returns, the Java side
			// is not fully initialized.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Reads the Java getter; being virtual, a managed subclass can supply the view that Java
		/// then receives through n_GetWebView.
		/// </summary>
		public virtual unsafe global::Android.Webkit.WebView WebView {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']/method[@name='getWebView' and count(parameter)=0]"
			[Register ("getWebView", "()Landroid/webkit/WebView;", "GetGetWebViewHandler")]
			get {
				const string __id = "getWebView.()Landroid/webkit/WebView;";
				// GetObject takes ownership of the returned local reference and returns a managed
				// wrapper for it; a null Java result yields null.
				return global::Java.Lang.Object.GetObject<global::Android.Webkit.WebView> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']/method[@name='a' and count(parameter)=0]"
		[Register ("a", "()V", "GetAHandler")]
		public virtual unsafe void A ()
		{
			// A and its overloads are told apart only by this signature string, so it must match
			// the Java parameter list exactly.
			const string __id = "a.()V";

			// Null argument pointer because the Java method takes no parameters.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']/method[@name='a' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("a", "(Z)V", "GetA_ZHandler")]
		public virtual unsafe void A (bool p0)
		{
			const string __id = "a.(Z)V";

			// Stack buffer sized to the Java parameter count; it lives only for this call, so no
			// heap allocation is made.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Primitive arguments map directly and need no reference cleanup afterwards.
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']/method[@name='a' and count(parameter)=1 and parameter[1][@type='com.iab.omid.library.zenteza.adsession.AdEvents']]"
		[Register ("a", "(Lcom/iab/omid/library/zenteza/adsession/AdEvents;)V", "GetA_Lcom_iab_omid_library_zenteza_adsession_AdEvents_Handler")]
		public virtual unsafe void A (global::Com.Iab.Omid.Library.Zenteza.Adsession.AdEvents p0)
		{
			const string __id = "a.(Lcom/iab/omid/library/zenteza/adsession/AdEvents;)V";

			// try/finally keeps the argument wrapper reachable even if the Java call throws.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null managed argument becomes a zero handle, which Java receives as null;
				// otherwise the wrapper's current handle is passed.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Only the raw handle was passed, so without this the wrapper could be collected
				// and its reference released while Java is still using it.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']/method[@name='a' and count(parameter)=1 and parameter[1][@type='com.iab.omid.library.zenteza.adsession.AdSessionConfiguration']]"
		[Register ("a", "(Lcom/iab/omid/library/zenteza/adsession/AdSessionConfiguration;)V", "GetA_Lcom_iab_omid_library_zenteza_adsession_AdSessionConfiguration_Handler")]
		public virtual unsafe void A (global::Com.Iab.Omid.Library.Zenteza.Adsession.AdSessionConfiguration p0)
		{
			const string __id = "a.(Lcom/iab/omid/library/zenteza/adsession/AdSessionConfiguration;)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same null-to-zero rule as the AdEvents overload; only the signature string
				// differs.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the configuration wrapper alive until the Java call has returned.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']/method[@name='a' and count(parameter)=2 and parameter[1][@type='com.iab.omid.library.zenteza.adsession.ErrorType'] and parameter[2][@type='java.lang.String']]"
		[Register ("a", "(Lcom/iab/omid/library/zenteza/adsession/ErrorType;Ljava/lang/String;)V", "GetA_Lcom_iab_omid_library_zenteza_adsession_ErrorType_Ljava_lang_String_Handler")]
		public virtual unsafe void A (global::Com.Iab.Omid.Library.Zenteza.Adsession.ErrorType p0, string p1)
		{
			const string __id = "a.(Lcom/iab/omid/library/zenteza/adsession/ErrorType;Ljava/lang/String;)V";

			// Creates a Java string local reference before the try, so the finally only deletes a
			// reference that exists; a null string becomes a zero handle.
			var native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// p0 goes first to match the parameter order in the signature, and follows the
				// null-to-zero rule.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deleting the local reference here keeps repeated calls from filling the JNI
				// local reference table on a long-lived thread, even when the call throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				// Only p0 needs keeping alive; the string was copied into a Java string and has no
				// managed wrapper to protect.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']/method[@name='a' and count(parameter)=1 and parameter[1][@type='com.iab.omid.library.zenteza.adsession.media.MediaEvents']]"
		[Register ("a", "(Lcom/iab/omid/library/zenteza/adsession/media/MediaEvents;)V", "GetA_Lcom_iab_omid_library_zenteza_adsession_media_MediaEvents_Handler")]
		public virtual unsafe void A (global::Com.Iab.Omid.Library.Zenteza.Adsession.Media.MediaEvents p0)
		{
			const string __id = "a.(Lcom/iab/omid/library/zenteza/adsession/media/MediaEvents;)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same null-to-zero conversion; the MediaEvents overload is picked by the
				// signature string alone.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']/method[@name='a' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("a", "(F)V", "GetA_FHandler")]
		public virtual unsafe void A (float p0)
		{
			const string __id = "a.(F)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A Java float maps directly to the C# float value.
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']/method[@name='a' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("a", "(Ljava/lang/String;)V", "GetA_Ljava_lang_String_Handler")]
		public virtual unsafe void A (string p0)
		{
			const string __id = "a.(Ljava/lang/String;)V";

			// No KeepAlive here, because the only argument is a fresh Java string whose lifetime
			// the finally controls.
			var native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']/method[@name='a' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long']]"
		[Register ("a", "(Ljava/lang/String;J)V", "GetA_Ljava_lang_String_JHandler")]
		public virtual unsafe void A (string p0, long p1)
		{
			const string __id = "a.(Ljava/lang/String;J)V";

			var native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				// Two slots in signature order: the string handle, then the long passed by value.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']/method[@name='a' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.json.JSONObject']]"
		[Register ("a", "(Ljava/lang/String;Lorg/json/JSONObject;)V", "GetA_Ljava_lang_String_Lorg_json_JSONObject_Handler")]
		public virtual unsafe void A (string p0, global::Org.Json.JSONObject p1)
		{
			const string __id = "a.(Ljava/lang/String;Lorg/json/JSONObject;)V";

			// The string is converted first so its local reference can be deleted in the finally,
			// whatever happens to the JSONObject.
			var native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// The JSONObject follows the null-to-zero rule and is kept alive in the finally.
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']/method[@name='a' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[Register ("a", "(Lorg/json/JSONObject;)V", "GetA_Lorg_json_JSONObject_Handler")]
		public virtual unsafe void A (global::Org.Json.JSONObject p0)
		{
			const string __id = "a.(Lorg/json/JSONObject;)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null JSONObject is sent to Java as null.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']/method[@name='b' and count(parameter)=0]"
		[Register ("b", "()V", "GetBHandler")]
		public virtual unsafe void B ()
		{
			// Same pattern as the no-argument A; only the Java name in the signature distinguishes
			// it.
			const string __id = "b.()V";

			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']/method[@name='b' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long']]"
		[Register ("b", "(Ljava/lang/String;J)V", "GetB_Ljava_lang_String_JHandler")]
		public virtual unsafe void B (string p0, long p1)
		{
			// Same argument layout as A(string, long), but it resolves the Java method b instead.
			const string __id = "b.(Ljava/lang/String;J)V";

			var native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']/method[@name='c' and count(parameter)=0]"
		[Register ("c", "()Lcom/iab/omid/library/zenteza/adsession/AdEvents;", "GetCHandler")]
		public virtual unsafe global::Com.Iab.Omid.Library.Zenteza.Adsession.AdEvents C ()
		{
			const string __id = "c.()Lcom/iab/omid/library/zenteza/adsession/AdEvents;";

			// The returned local reference is taken over by GetObject and wrapped as AdEvents, or
			// null comes back for a null result.
			return global::Java.Lang.Object.GetObject<global::Com.Iab.Omid.Library.Zenteza.Adsession.AdEvents> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']/method[@name='d' and count(parameter)=0]"
		[Register ("d", "()Lcom/iab/omid/library/zenteza/adsession/media/MediaEvents;", "GetDHandler")]
		public virtual unsafe global::Com.Iab.Omid.Library.Zenteza.Adsession.Media.MediaEvents D ()
		{
			const string __id = "d.()Lcom/iab/omid/library/zenteza/adsession/media/MediaEvents;";

			// Same ownership rule as C, wrapping the result as MediaEvents.
			return global::Java.Lang.Object.GetObject<global::Com.Iab.Omid.Library.Zenteza.Adsession.Media.MediaEvents> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']/method[@name='e' and count(parameter)=0]"
		[Register ("e", "()Z", "GetEHandler")]
		public virtual unsafe bool E ()
		{
			const string __id = "e.()Z";

			// Primitive result, so the Java boolean comes back directly with no reference to
			// release.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']/method[@name='f' and count(parameter)=0]"
		[Register ("f", "()V", "GetFHandler")]
		public virtual unsafe void F ()
		{
			const string __id = "f.()V";

			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']/method[@name='g' and count(parameter)=0]"
		[Register ("g", "()V", "GetGHandler")]
		public virtual unsafe void G ()
		{
			const string __id = "g.()V";

			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']/method[@name='h' and count(parameter)=0]"
		[Register ("h", "()V", "GetHHandler")]
		public virtual unsafe void H ()
		{
			const string __id = "h.()V";

			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza.publisher']/class[@name='AdSessionStatePublisher']/method[@name='i' and count(parameter)=0]"
		[Register ("i", "()V", "GetIHandler")]
		public virtual unsafe void I ()
		{
			const string __id = "i.()V";

			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Cache of callback delegates, one for each overridable member; each is created on first
		/// request, and the static field keeps it reachable so the native function pointer given to
		/// Java stays valid.
		/// </summary>
		static Delegate cb_getWebView;
		static Delegate cb_a;
		static Delegate cb_a_Z;
		static Delegate cb_a_Lcom_iab_omid_library_zenteza_adsession_AdEvents_;
		static Delegate cb_a_Lcom_iab_omid_library_zenteza_adsession_AdSessionConfiguration_;
		static Delegate cb_a_Lcom_iab_omid_library_zenteza_adsession_ErrorType_Ljava_lang_String_;
		static Delegate cb_a_Lcom_iab_omid_library_zenteza_adsession_media_MediaEvents_;
		static Delegate cb_a_F;
		static Delegate cb_a_Ljava_lang_String_;
		static Delegate cb_a_Ljava_lang_String_J;
		static Delegate cb_a_Ljava_lang_String_Lorg_json_JSONObject_;
		static Delegate cb_a_Lorg_json_JSONObject_;
		static Delegate cb_b;
		static Delegate cb_b_Ljava_lang_String_J;
		static Delegate cb_c;
		static Delegate cb_d;
		static Delegate cb_e;
		static Delegate cb_f;
		static Delegate cb_g;
		static Delegate cb_h;
		static Delegate cb_i;

		/// <summary>
		/// Named in the getter's Register attribute; the runtime calls it when a managed subclass
		/// is registered with Java, to get the function Java calls for getWebView.
		/// </summary>
		static Delegate GetGetWebViewHandler ()
		{
			if (cb_getWebView == null)
				cb_getWebView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetWebView);
			return cb_getWebView;
		}

		/// <summary>
		/// Java-to-managed entry: native__this is borrowed from Java, hence DoNotTransfer; WebView
		/// dispatches to any managed override, and ToLocalJniHandle returns a new local reference
		/// for Java to own, or zero for null.
		/// </summary>
		static IntPtr n_GetWebView (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).WebView);
		}

		static Delegate GetAHandler ()
		{
			if (cb_a == null)
				cb_a = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_A);
			return cb_a;
		}

		static void n_A (IntPtr jnienv, IntPtr native__this)
		{
			// Same peer lookup as n_GetWebView, then calls A on it; because A is virtual, a
			// subclass override runs.
			Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).A ();
		}

		static Delegate GetA_ZHandler ()
		{
			if (cb_a_Z == null)
				cb_a_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_A_Z);
			return cb_a_Z;
		}

		static void n_A_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// The Java boolean arrives already converted to bool by the delegate's signature.
			Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).A (p0);
		}

		static Delegate GetA_Lcom_iab_omid_library_zenteza_adsession_AdEvents_Handler ()
		{
			if (cb_a_Lcom_iab_omid_library_zenteza_adsession_AdEvents_ == null)
				cb_a_Lcom_iab_omid_library_zenteza_adsession_AdEvents_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_A_Lcom_iab_omid_library_zenteza_adsession_AdEvents_);
			return cb_a_Lcom_iab_omid_library_zenteza_adsession_AdEvents_;
		}

		static void n_A_Lcom_iab_omid_library_zenteza_adsession_AdEvents_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Finds the managed peer for the Java this; the object argument is wrapped separately
			// on the next line.
			global::Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher __this = global::Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument reference belongs to Java's call frame, so the wrapper only borrows it
			// with DoNotTransfer; a zero handle gives null.
			global::Com.Iab.Omid.Library.Zenteza.Adsession.AdEvents p0 = global::Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Adsession.AdEvents> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.A (p0);
		}

		static Delegate GetA_Lcom_iab_omid_library_zenteza_adsession_AdSessionConfiguration_Handler ()
		{
			if (cb_a_Lcom_iab_omid_library_zenteza_adsession_AdSessionConfiguration_ == null)
				cb_a_Lcom_iab_omid_library_zenteza_adsession_AdSessionConfiguration_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_A_Lcom_iab_omid_library_zenteza_adsession_AdSessionConfiguration_);
			return cb_a_Lcom_iab_omid_library_zenteza_adsession_AdSessionConfiguration_;
		}

		static void n_A_Lcom_iab_omid_library_zenteza_adsession_AdSessionConfiguration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher __this = global::Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed wrapper for the configuration argument, under the same ownership rule as
			// the AdEvents callback.
			global::Com.Iab.Omid.Library.Zenteza.Adsession.AdSessionConfiguration p0 = global::Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Adsession.AdSessionConfiguration> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.A (p0);
		}

		static Delegate GetA_Lcom_iab_omid_library_zenteza_adsession_ErrorType_Ljava_lang_String_Handler ()
		{
			if (cb_a_Lcom_iab_omid_library_zenteza_adsession_ErrorType_Ljava_lang_String_ == null)
				cb_a_Lcom_iab_omid_library_zenteza_adsession_ErrorType_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_A_Lcom_iab_omid_library_zenteza_adsession_ErrorType_Ljava_lang_String_);
			return cb_a_Lcom_iab_omid_library_zenteza_adsession_ErrorType_Ljava_lang_String_;
		}

		static void n_A_Lcom_iab_omid_library_zenteza_adsession_ErrorType_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher __this = global::Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Iab.Omid.Library.Zenteza.Adsession.ErrorType p0 = global::Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Adsession.ErrorType> (native_p0, JniHandleOwnership.DoNotTransfer);
			// GetString copies the Java string into a managed string without taking over its
			// reference; a zero handle gives null.
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.A (p0, p1);
		}

		static Delegate GetA_Lcom_iab_omid_library_zenteza_adsession_media_MediaEvents_Handler ()
		{
			if (cb_a_Lcom_iab_omid_library_zenteza_adsession_media_MediaEvents_ == null)
				cb_a_Lcom_iab_omid_library_zenteza_adsession_media_MediaEvents_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_A_Lcom_iab_omid_library_zenteza_adsession_media_MediaEvents_);
			return cb_a_Lcom_iab_omid_library_zenteza_adsession_media_MediaEvents_;
		}

		static void n_A_Lcom_iab_omid_library_zenteza_adsession_media_MediaEvents_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher __this = global::Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed wrapper for the MediaEvents argument; Java keeps ownership of the
			// reference.
			global::Com.Iab.Omid.Library.Zenteza.Adsession.Media.MediaEvents p0 = global::Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Adsession.Media.MediaEvents> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.A (p0);
		}

		static Delegate GetA_FHandler ()
		{
			if (cb_a_F == null)
				cb_a_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_A_F);
			return cb_a_F;
		}

		static void n_A_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			// The float arrives as a plain value, so there is nothing to convert or release.
			Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).A (p0);
		}

		static Delegate GetA_Ljava_lang_String_Handler ()
		{
			if (cb_a_Ljava_lang_String_ == null)
				cb_a_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_A_Ljava_lang_String_);
			return cb_a_Ljava_lang_String_;
		}

		static void n_A_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher __this = global::Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The string is copied before dispatch, so the override never holds a Java reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.A (p0);
		}

		static Delegate GetA_Ljava_lang_String_JHandler ()
		{
			if (cb_a_Ljava_lang_String_J == null)
				cb_a_Ljava_lang_String_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJ_V) n_A_Ljava_lang_String_J);
			return cb_a_Ljava_lang_String_J;
		}

		static void n_A_Ljava_lang_String_J (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1)
		{
			global::Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher __this = global::Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The long arrives by value alongside the borrowed string reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.A (p0, p1);
		}

		static Delegate GetA_Ljava_lang_String_Lorg_json_JSONObject_Handler ()
		{
			if (cb_a_Ljava_lang_String_Lorg_json_JSONObject_ == null)
				cb_a_Ljava_lang_String_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_A_Ljava_lang_String_Lorg_json_JSONObject_);
			return cb_a_Ljava_lang_String_Lorg_json_JSONObject_;
		}

		static void n_A_Ljava_lang_String_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher __this = global::Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Both arguments are borrowed: the string is copied and the JSONObject wrapper does
			// not own its reference.
			global::Org.Json.JSONObject p1 = global::Java.Lang.Object.GetObject<Org.Json.JSONObject> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.A (p0, p1);
		}

		static Delegate GetA_Lorg_json_JSONObject_Handler ()
		{
			if (cb_a_Lorg_json_JSONObject_ == null)
				cb_a_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_A_Lorg_json_JSONObject_);
			return cb_a_Lorg_json_JSONObject_;
		}

		static void n_A_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher __this = global::Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed JSONObject wrapper, or null for a zero handle.
			global::Org.Json.JSONObject p0 = global::Java.Lang.Object.GetObject<Org.Json.JSONObject> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.A (p0);
		}

		static Delegate GetBHandler ()
		{
			if (cb_b == null)
				cb_b = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_B);
			return cb_b;
		}

		static void n_B (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards Java's b call to B on the managed peer.
			Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).B ();
		}

		static Delegate GetB_Ljava_lang_String_JHandler ()
		{
			if (cb_b_Ljava_lang_String_J == null)
				cb_b_Ljava_lang_String_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJ_V) n_B_Ljava_lang_String_J);
			return cb_b_Ljava_lang_String_J;
		}

		static void n_B_Ljava_lang_String_J (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1)
		{
			global::Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher __this = global::Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same conversion as the a(String, long) callback, dispatched to B.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.B (p0, p1);
		}

		static Delegate GetCHandler ()
		{
			if (cb_c == null)
				cb_c = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_C);
			return cb_c;
		}

		static IntPtr n_C (IntPtr jnienv, IntPtr native__this)
		{
			// ToLocalJniHandle gives Java its own new local reference to C's result, so the
			// managed wrapper keeps its reference; null becomes zero.
			return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).C ());
		}

		static Delegate GetDHandler ()
		{
			if (cb_d == null)
				cb_d = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_D);
			return cb_d;
		}

		static IntPtr n_D (IntPtr jnienv, IntPtr native__this)
		{
			// Same return handling as n_C, for the MediaEvents result of D.
			return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).D ());
		}

		static Delegate GetEHandler ()
		{
			if (cb_e == null)
				cb_e = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_E);
			return cb_e;
		}

		static bool n_E (IntPtr jnienv, IntPtr native__this)
		{
			// The bool result passes straight back to Java as a JNI boolean.
			return Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).E ();
		}

		static Delegate GetFHandler ()
		{
			if (cb_f == null)
				cb_f = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_F);
			return cb_f;
		}

		static void n_F (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards Java's f call to F on the managed peer.
			Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).F ();
		}

		static Delegate GetGHandler ()
		{
			if (cb_g == null)
				cb_g = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_G);
			return cb_g;
		}

		static void n_G (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards Java's g call to G on the managed peer.
			Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).G ();
		}

		static Delegate GetHHandler ()
		{
			if (cb_h == null)
				cb_h = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_H);
			return cb_h;
		}

		static void n_H (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards Java's h call to H on the managed peer.
			Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).H ();
		}

		static Delegate GetIHandler ()
		{
			if (cb_i == null)
				cb_i = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_I);
			return cb_i;
		}

		static void n_I (IntPtr jnienv, IntPtr native__this)
		{
			Java.Lang.Object.GetObject<Com.Iab.Omid.Library.Zenteza.Publisher.AdSessionStatePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).I ();
		}

	}

	/// <summary>
	/// Concrete subclass the runtime can instantiate to wrap a Java object of this abstract class
	/// when no more specific managed type exists for it; it adds no members, so every call goes to
	/// Java.
	/// </summary>
	[global::Android.Runtime.Register ("com/iab/omid/library/zenteza/publisher/AdSessionStatePublisher", DoNotGenerateAcw=true)]
	internal class AdSessionStatePublisherInvoker : AdSessionStatePublisher {

		/// <summary>
		/// Wraps an existing Java reference; this type never creates a Java object itself.
		/// </summary>
		public AdSessionStatePublisherInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Own table keyed to the invoker type, so ThresholdType equals the instance's type and
		/// calls go virtually to the Java object's real implementation.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/iab/omid/library/zenteza/publisher/AdSessionStatePublisher", typeof (AdSessionStatePublisherInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Matching this instance's own type is what makes the runtime use virtual rather than
		/// non-virtual Java calls.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

	}
}
