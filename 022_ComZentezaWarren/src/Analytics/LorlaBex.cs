/*
 * Exposes Java classes from the com.zenteza.warren.analytics and com.iab.omid.library.zenteza
 * packages to managed code, forwarding each managed call through JNI to the Java method with the
 * same name and signature. The two analytics classes implement IAdAnalytics and work in both
 * directions. A managed call to Ping or Ri invokes the Java virtual method. A Java call to ping or
 * ri reaches a static n_ callback, whose delegate the runtime gets through the Get…Handler method
 * named in the Register attribute and keeps in a static field. Each class holds one static
 * JniPeerMembers table that binds it to its Java class and resolves method IDs, while Omid and
 * ScriptInjector expose only static Java methods.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Zenteza.Warren.Analytics;

namespace Com.Zenteza.Warren.Analytics {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren.analytics']/class[@name='JobDelegateAnalytics']"
	[global::Android.Runtime.Register ("com/zenteza/warren/analytics/JobDelegateAnalytics", DoNotGenerateAcw=true)]
	public class JobDelegateAnalytics : global::Java.Lang.Object, global::Com.Zenteza.Warren.Analytics.IAdAnalytics {

		/// <summary>
		/// Holds the delegate for n_Ping_arrayLjava_lang_String_ so that later lookups of the ping
		/// handler reuse one wrapper instead of building a new one each time.
		/// </summary>
		static Delegate? cb_ping_arrayLjava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute on Ping; it builds the wrapper on first
		/// request and returns the held one afterwards.
		/// </summary>
		static Delegate GetPing_arrayLjava_lang_String_Handler ()
		{
			// The _JniMarshal_PPL_L shape matches the callback: env pointer, this pointer and one
			// object argument, returning an object reference.
			if (cb_ping_arrayLjava_lang_String_ == null)
				cb_ping_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Ping_arrayLjava_lang_String_);
			return cb_ping_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Runs when Java calls ping on an object whose managed peer is this type or a subclass. It
		/// looks up the peer from native__this, turns the Java String[] into a string[] and calls
		/// the virtual Ping so overrides run, then returns a new Java array built from the result.
		/// </summary>
		static IntPtr n_Ping_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_urls)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Zenteza.Warren.Analytics.JobDelegateAnalytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer leaves the reference to native_urls owned by the Java caller, which
			// keeps it valid after this call.
			var urls = (string[]?) global::Android.Runtime.JNIEnv.GetArray (native_urls, JniHandleOwnership.DoNotTransfer, typeof (string));
			// The local reference from NewArray is what JNI passes back to the Java caller as the
			// return value.
			IntPtr __ret = JNIEnv.NewArray (__this.Ping (urls));
			// Copies any elements that Ping wrote into urls back into the caller's Java array, so
			// in-place edits show on the Java side. The step is skipped when the Java argument was
			// null.
			if (urls != null) {
				if (urls != null) global::Android.Runtime.JNIEnv.CopyArray (urls, native_urls);
			}
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Holds the ri callback delegate in the same way as the ping field above. The
		/// _JniMarshal_PPL_V shape returns nothing.
		/// </summary>
		static Delegate? cb_ri_Lcom_google_gson_JsonObject_;
#pragma warning disable 0169
		static Delegate GetRi_Lcom_google_gson_JsonObject_Handler ()
		{
			if (cb_ri_Lcom_google_gson_JsonObject_ == null)
				cb_ri_Lcom_google_gson_JsonObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Ri_Lcom_google_gson_JsonObject_);
			return cb_ri_Lcom_google_gson_JsonObject_;
		}

		/// <summary>
		/// Java-to-managed path for ri: the Gson JsonObject handle is wrapped as a managed peer and
		/// passed to the virtual Ri.
		/// </summary>
		static void n_Ri_Lcom_google_gson_JsonObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_body)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Zenteza.Warren.Analytics.JobDelegateAnalytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The null-forgiving operator only silences the nullable warning and adds no runtime
			// check.
			var body = global::Java.Lang.Object.GetObject<global::GoogleGson.JsonObject> (native_body, JniHandleOwnership.DoNotTransfer)!;
			__this.Ri (body);
		}
#pragma warning restore 0169

		/// <summary>
		/// Handle of the Java class, read through the shared _members table.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the base Java.Lang.Object this class's member table, so instance calls resolve
		/// against com/zenteza/warren/analytics/JobDelegateAnalytics.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report to the base class the Java class handle and the
		/// managed type that this binding wraps.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used to wrap an existing Java object; transfer says whether the new peer takes over the
		/// JNI reference or leaves it with the caller.
		/// </summary>
		protected JobDelegateAnalytics (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// One static table shared by all instances. It binds the JNI class name to this type and
		/// looks up methods by their "name.signature" keys.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/zenteza/warren/analytics/JobDelegateAnalytics", typeof (JobDelegateAnalytics));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.analytics']/class[@name='JobDelegateAnalytics']/method[@name='ping' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
		[Register ("ping", "([Ljava/lang/String;)[Ljava/lang/String;", "GetPing_arrayLjava_lang_String_Handler")]
		public virtual unsafe string[]? Ping (string[]? urls)
		{
			// Copies the managed strings into a new Java String[] local reference for the call.
			IntPtr native_urls = JNIEnv.NewArray (urls);
			try {
				// stackalloc puts the one-element argument buffer on the stack, which is why the
				// method is marked unsafe.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_urls);
				// Virtual invocation lets a Java subclass's override of ping run. The key joins
				// the method name and its JNI signature with a dot.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("ping.([Ljava/lang/String;)[Ljava/lang/String;", this, __args);
				// TransferLocalRef lets GetArray take over the returned local reference and
				// release it once the elements are copied into a managed array.
				return (string[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (string));
			} finally {
				// Copies back any elements the Java method changed in the temporary array into the
				// caller's managed array, then deletes that array's local reference.
				if (urls != null) {
					if (urls != null) global::Android.Runtime.JNIEnv.CopyArray (native_urls, urls);
					if (native_urls != IntPtr.Zero)
						JNIEnv.DeleteLocalRef (native_urls);
				}
				// Keeps urls reachable until the JNI call and the copy-back have finished.
				GC.KeepAlive (urls);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.analytics']/class[@name='JobDelegateAnalytics']/method[@name='ri' and count(parameter)=1 and parameter[1][@type='com.google.gson.JsonObject']]"
		[Register ("ri", "(Lcom/google/gson/JsonObject;)V", "GetRi_Lcom_google_gson_JsonObject_Handler")]
		public virtual unsafe void Ri (global::GoogleGson.JsonObject? body)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null body is sent as a null Java reference (IntPtr.Zero). Otherwise the peer's
				// existing handle is passed, so Java receives that same object.
				__args [0] = new JniArgumentValue ((body == null) ? IntPtr.Zero : ((global::Java.Lang.Object) body).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("ri.(Lcom/google/gson/JsonObject;)V", this, __args);
			} finally {
				// Keeps body, and with it the handle passed to Java, alive until the Java method
				// returns.
				global::System.GC.KeepAlive (body);
			}
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren.analytics']/class[@name='ZentezaAnalytics']"
	[global::Android.Runtime.Register ("com/zenteza/warren/analytics/ZentezaAnalytics", DoNotGenerateAcw=true)]
	public class ZentezaAnalytics : global::Java.Lang.Object, global::Com.Zenteza.Warren.Analytics.IAdAnalytics {

		/// <summary>
		/// Holds this class's own ping callback delegate, separate from the one in
		/// JobDelegateAnalytics.
		/// </summary>
		static Delegate? cb_ping_arrayLjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetPing_arrayLjava_lang_String_Handler ()
		{
			if (cb_ping_arrayLjava_lang_String_ == null)
				cb_ping_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Ping_arrayLjava_lang_String_);
			return cb_ping_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Same Java-to-managed ping path as in JobDelegateAnalytics, but it resolves a
		/// ZentezaAnalytics peer.
		/// </summary>
		static IntPtr n_Ping_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_urls)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Zenteza.Warren.Analytics.ZentezaAnalytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var urls = (string[]?) global::Android.Runtime.JNIEnv.GetArray (native_urls, JniHandleOwnership.DoNotTransfer, typeof (string));
			IntPtr __ret = JNIEnv.NewArray (__this.Ping (urls));
			if (urls != null) {
				if (urls != null) global::Android.Runtime.JNIEnv.CopyArray (urls, native_urls);
			}
			return __ret;
		}
#pragma warning restore 0169

		static Delegate? cb_ri_Lcom_google_gson_JsonObject_;
#pragma warning disable 0169
		static Delegate GetRi_Lcom_google_gson_JsonObject_Handler ()
		{
			if (cb_ri_Lcom_google_gson_JsonObject_ == null)
				cb_ri_Lcom_google_gson_JsonObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Ri_Lcom_google_gson_JsonObject_);
			return cb_ri_Lcom_google_gson_JsonObject_;
		}

		static void n_Ri_Lcom_google_gson_JsonObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native__object)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Zenteza.Warren.Analytics.ZentezaAnalytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var @object = global::Java.Lang.Object.GetObject<global::GoogleGson.JsonObject> (native__object, JniHandleOwnership.DoNotTransfer)!;
			__this.Ri (@object);
		}
#pragma warning restore 0169

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected ZentezaAnalytics (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Member table bound to com/zenteza/warren/analytics/ZentezaAnalytics. Its constructor,
		/// ping and ri lookups go through it.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/zenteza/warren/analytics/ZentezaAnalytics", typeof (ZentezaAnalytics));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenteza.warren.analytics']/class[@name='ZentezaAnalytics']/constructor[@name='ZentezaAnalytics' and count(parameter)=1 and parameter[1][@type='com.zenteza.warren.ZentezaApiClient']]"
		[Register (".ctor", "(Lcom/zenteza/warren/ZentezaApiClient;)V", "")]
		public unsafe ZentezaAnalytics (global::Com.Zenteza.Warren.ZentezaApiClient? client) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java instance already exists when this body runs (Handle is non-zero), no
			// second one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null client becomes a null Java reference for the constructor argument.
				__args [0] = new JniArgumentValue ((client == null) ? IntPtr.Zero : ((global::Java.Lang.Object) client).Handle);
				// StartCreateInstance, then SetHandle, then FinishCreateInstance must run in this
				// order. They create the Java object for the runtime type from GetType() and run
				// the Java constructor taking the client. The handle has to be set before
				// FinishCreateInstance, because that step acts on this.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/zenteza/warren/ZentezaApiClient;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/zenteza/warren/ZentezaApiClient;)V", this, __args);
			} finally {
				// Keeps client alive until the Java constructor has returned.
				global::System.GC.KeepAlive (client);
			}
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.analytics']/class[@name='ZentezaAnalytics']/method[@name='ping' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
		[Register ("ping", "([Ljava/lang/String;)[Ljava/lang/String;", "GetPing_arrayLjava_lang_String_Handler")]
		public virtual unsafe string[]? Ping (string[]? urls)
		{
			// The null-forgiving operator here only silences the nullable warning and adds no
			// check.
			IntPtr native_urls = JNIEnv.NewArray (urls!);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_urls);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("ping.([Ljava/lang/String;)[Ljava/lang/String;", this, __args);
				return (string[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (string));
			} finally {
				// Copies back elements the Java method changed and deletes the temporary array's
				// local reference, as in JobDelegateAnalytics.Ping.
				if (urls != null) {
					if (urls != null) global::Android.Runtime.JNIEnv.CopyArray (native_urls, urls);
					if (native_urls != IntPtr.Zero)
						JNIEnv.DeleteLocalRef (native_urls);
				}
				GC.KeepAlive (urls);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.analytics']/class[@name='ZentezaAnalytics']/method[@name='ri' and count(parameter)=1 and parameter[1][@type='com.google.gson.JsonObject']]"
		[Register ("ri", "(Lcom/google/gson/JsonObject;)V", "GetRi_Lcom_google_gson_JsonObject_Handler")]
		public virtual unsafe void Ri (global::GoogleGson.JsonObject? @object)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null @object is sent as IntPtr.Zero; otherwise its existing peer handle is
				// passed.
				__args [0] = new JniArgumentValue ((@object == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @object).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("ri.(Lcom/google/gson/JsonObject;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (@object);
			}
		}

	}
}

namespace Com.Iab.Omid.Library.Zenteza {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.iab.omid.library.zenteza']/class[@name='Omid']"
	[global::Android.Runtime.Register ("com/iab/omid/library/zenteza/Omid", DoNotGenerateAcw=true)]
	public sealed class Omid : global::Java.Lang.Object {
		/// <summary>
		/// Java class handle for com/iab/omid/library/zenteza/Omid, read through _members.
		/// </summary>
		new internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// With only this internal constructor, managed callers cannot create Omid; they get it
		/// only by wrapping an existing Java reference.
		/// </summary>
		internal Omid (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Member table for Omid, used only for its static methods.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/iab/omid/library/zenteza/Omid", typeof (Omid));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza']/class[@name='Omid']/method[@name='isActive' and count(parameter)=0]"
		new public static unsafe bool IsActive {
			[Register ("isActive", "()Z", "")]
			get {
				// isActive takes no arguments, so null is passed for the argument buffer, and the
				// Java boolean comes back directly.
				return _members.StaticMethods.InvokeBooleanMethod ("isActive.()Z", null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza']/class[@name='Omid']/method[@name='getVersion' and count(parameter)=0]"
		new public static unsafe string Version {
			[Register ("getVersion", "()Ljava/lang/String;", "")]
			get {
				// TransferLocalRef makes GetString release the returned local reference after
				// converting it. The null-forgiving operator adds no check.
				return JNIEnv.GetString (_members.StaticMethods.InvokeObjectMethod ("getVersion.()Ljava/lang/String;", null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza']/class[@name='Omid']/method[@name='activate' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("activate", "(Landroid/content/Context;)V", "")]
		new public static unsafe void Activate (global::Android.Content.Context? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Context is passed to activate as a null Java reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.StaticMethods.InvokeVoidMethod ("activate.(Landroid/content/Context;)V", __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}

namespace Com.Iab.Omid.Library.Zenteza {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.iab.omid.library.zenteza']/class[@name='R']"
	[global::Android.Runtime.Register ("com/iab/omid/library/zenteza/R", DoNotGenerateAcw=true)]
	public sealed class R : global::Java.Lang.Object {
		new internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal R (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/iab/omid/library/zenteza/R", typeof (R));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.iab.omid.library.zenteza']/class[@name='R']/constructor[@name='R' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe R () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java instance already exists, no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			// The ()V signature takes no arguments, so both steps receive a null argument buffer.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.iab.omid.library.zenteza']/class[@name='ScriptInjector']"
	[global::Android.Runtime.Register ("com/iab/omid/library/zenteza/ScriptInjector", DoNotGenerateAcw=true)]
	public sealed class ScriptInjector : global::Java.Lang.Object {
		new internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal ScriptInjector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/iab/omid/library/zenteza/ScriptInjector", typeof (ScriptInjector));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.iab.omid.library.zenteza']/class[@name='ScriptInjector']/method[@name='injectScriptContentIntoHtml' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("injectScriptContentIntoHtml", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "")]
		new public static unsafe string InjectScriptContentIntoHtml (string? p0, string? p1)
		{
			// Each argument becomes a Java string local reference. Both are deleted in the finally
			// block, whether the call returns or throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("injectScriptContentIntoHtml.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", __args);
				// The returned local reference is converted to a managed string and released. The
				// null-forgiving operator adds no check.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

	}
}
