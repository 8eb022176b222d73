/*
 * Wraps a Java settings object. It has two read-only properties, a static factory that builds an
 * instance from a Gson JsonObject, and a method that returns the object as a string. Calls into
 * Java go through the shared _members cache by name-and-signature id. IsEnabled, Timestamp and
 * SerializeToString are virtual, and each has a connector and an n_ method so that Java can reach
 * a managed override. FromJson is static and has no such path.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren']/class[@name='CleverCacheSettings']"
	[global::Android.Runtime.Register ("com/zenteza/warren/CleverCacheSettings", DoNotGenerateAcw=true)]
	public class CleverCacheSettings : global::Java.Lang.Object {
		/// <summary>
		/// Cache of the Java class and method IDs shared by every member below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/CleverCacheSettings", typeof (CleverCacheSettings));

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

		/// <summary>
		/// Lets the runtime wrap an existing Java instance, including instances returned by
		/// FromJson.
		/// </summary>
		protected CleverCacheSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='CleverCacheSettings']/method[@name='isEnabled' and count(parameter)=0]"
		public virtual unsafe bool IsEnabled {
			[Register ("isEnabled", "()Z", "GetIsEnabledHandler")]
			get {
				// Z in the signature is a Java boolean.
				const string __id = "isEnabled.()Z";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='CleverCacheSettings']/method[@name='getTimestamp' and count(parameter)=0]"
		public virtual unsafe long Timestamp {
			[Register ("getTimestamp", "()J", "GetGetTimestampHandler")]
			get {
				// J is a Java long, which maps to a 64-bit C# long, so no range is lost.
				const string __id = "getTimestamp.()J";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='CleverCacheSettings']/method[@name='fromJson' and count(parameter)=1 and parameter[1][@type='com.google.gson.JsonObject']]"
		[Register ("fromJson", "(Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/CleverCacheSettings;", "")]
		public static unsafe global::Com.Zenteza.Warren.CleverCacheSettings? FromJson (global::GoogleGson.JsonObject? jsonObject)
		{
			// A static call that takes one JsonObject and returns the Java result as a new
			// wrapper.
			const string __id = "fromJson.(Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/CleverCacheSettings;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null jsonObject is sent as a zero handle, that is, a Java null.
				__args [0] = new JniArgumentValue ((jsonObject == null) ? IntPtr.Zero : ((global::Java.Lang.Object) jsonObject).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The wrapper takes over the returned local reference, and a null Java result
				// yields null.
				return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.CleverCacheSettings> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the JsonObject wrapper reachable until Java returns.
				global::System.GC.KeepAlive (jsonObject);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren']/class[@name='CleverCacheSettings']/method[@name='serializeToString' and count(parameter)=0]"
		[Register ("serializeToString", "()Ljava/lang/String;", "GetSerializeToStringHandler")]
		public virtual unsafe string? SerializeToString ()
		{
			const string __id = "serializeToString.()Ljava/lang/String;";

			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the Java string into a .NET string and releases the local reference in
				// the same step; a null Java string gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the isEnabled path, built once and kept alive by the static field.
		/// </summary>
		static Delegate? cb_isEnabled;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on the IsEnabled getter, used when a managed
		/// subclass overrides the property.
		/// </summary>
		static Delegate GetIsEnabledHandler ()
		{
			if (cb_isEnabled == null)
				cb_isEnabled = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsEnabled));
			return cb_isEnabled;
		}

		static bool n_IsEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zenteza.Warren.CleverCacheSettings? __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.CleverCacheSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the virtual property, so Java receives the value from a managed override if
			// there is one.
			return __this.IsEnabled;
		}
#pragma warning restore 0169

		static Delegate? cb_getTimestamp;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the Timestamp getter, built once like the others.
		/// </summary>
		static Delegate GetGetTimestampHandler ()
		{
			if (cb_getTimestamp == null)
				cb_getTimestamp = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_J (n_GetTimestamp));
			return cb_getTimestamp;
		}

		static long n_GetTimestamp (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zenteza.Warren.CleverCacheSettings? __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.CleverCacheSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the overridden or base timestamp to Java as a Java long.
			return __this.Timestamp;
		}
#pragma warning restore 0169

		static Delegate? cb_serializeToString;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SerializeToString, named in its Register attribute.
		/// </summary>
		static Delegate GetSerializeToStringHandler ()
		{
			if (cb_serializeToString == null)
				cb_serializeToString = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_SerializeToString));
			return cb_serializeToString;
		}

		static IntPtr n_SerializeToString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zenteza.Warren.CleverCacheSettings? __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.CleverCacheSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Turns the managed result into a new Java string, and Java receives that local
			// reference as the method's return value.
			return JNIEnv.NewString (__this.SerializeToString ());
		}
#pragma warning restore 0169
	}
}
