/*
 * Wraps the Java class com/zenteza/warren/log/LogManager, so managed code can create it from a
 * Context, a CacheManager, a ZentezaApiClient and an Executor and then drive its logging and
 * crash-report settings over JNI. Each public member packs its arguments into a stackalloc
 * JniArgumentValue array and invokes the Java method by name and signature through the shared
 * _members table. It then frees any Java strings it created. Each virtual member is paired with a
 * lazy handler and a static n_ callback, so that Java calls reach a managed subclass that
 * overrides the member. The bool and int constants are fixed compile-time copies, while
 * SDefaultCollectFilter reads and writes the live Java static field on every access.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Log {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren.log']/class[@name='LogManager']"
	[global::Android.Runtime.Register ("com/zenteza/warren/log/LogManager", DoNotGenerateAcw=true)]
	public class LogManager : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.log']/class[@name='LogManager']/field[@name='DEFAULT_CRASH_COLLECT_ENABLED']"
		[Register ("DEFAULT_CRASH_COLLECT_ENABLED")]
		public const bool DefaultCrashCollectEnabled = false;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.log']/class[@name='LogManager']/field[@name='DEFAULT_CRASH_SEND_BATCH_MAX']"
		[Register ("DEFAULT_CRASH_SEND_BATCH_MAX")]
		public const int DefaultCrashSendBatchMax = 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.log']/class[@name='LogManager']/field[@name='DEFAULT_LOGGING_ENABLED']"
		[Register ("DEFAULT_LOGGING_ENABLED")]
		public const bool DefaultLoggingEnabled = false;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.log']/class[@name='LogManager']/field[@name='sDefaultCollectFilter']"
		[Register ("sDefaultCollectFilter")]
		public static string SDefaultCollectFilter {
			get {
				// GetObjectValue returns a new local reference, and TransferLocalRef lets
				// GetString release it after copying the text into a managed string.
				return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("sDefaultCollectFilter.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The Java string is created as a local reference that this setter owns and must
				// free.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.StaticFields.SetValue ("sDefaultCollectFilter.Ljava/lang/String;", new JniObjectReference (native_value));
				} finally {
					// Runs in finally so the local reference is released even if SetValue throws.
					// The Java static field keeps its own reference to the string, so the value
					// stays set.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, lets the runtime tell a plain LogManager from a managed
		/// subclass when it chooses how to dispatch virtual calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime hands over an existing Java LogManager; transfer decides who owns
		/// javaReference.
		/// </summary>
		protected LogManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Each cb_ field caches the delegate that its Get...Handler method builds on first
		/// request. The suffix encodes the JNI parameter signature, so overloads would get separate
		/// slots.
		/// </summary>
		static Delegate cb_isCrashReportEnabled;
		static Delegate cb_isLoggingEnabled;
		static Delegate cb_setLoggingEnabled_Z;
		static Delegate cb_addCustomData_Ljava_lang_String_Ljava_lang_String_;
		static Delegate cb_removeCustomData_Ljava_lang_String_;
		static Delegate cb_saveLog_Lcom_zenteza_warren_ZentezaLogger_LoggerLevel_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		static Delegate cb_sendSdkLogs;
		static Delegate cb_setMaxEntries_I;
		static Delegate cb_updateCrashReportConfig_ZLjava_lang_String_I;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenteza.warren.log']/class[@name='LogManager']/constructor[@name='LogManager' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.zenteza.warren.persistence.CacheManager'] and parameter[3][@type='com.zenteza.warren.ZentezaApiClient'] and parameter[4][@type='java.util.concurrent.Executor']]"
		[Register (".ctor", "(Landroid/content/Context;Lcom/zenteza/warren/persistence/CacheManager;Lcom/zenteza/warren/ZentezaApiClient;Ljava/util/concurrent/Executor;)V", "")]
		public unsafe LogManager (global::Android.Content.Context context, global::Com.Zenteza.Warren.Persistence.CacheManager cacheManager, global::Com.Zenteza.Warren.ZentezaApiClient zentezaApiClient, global::Java.Util.Concurrent.IExecutor executor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java peer already exists for this object, so building
			// another would replace it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// A null argument becomes IntPtr.Zero, which Java receives as null. The cast to
				// Java.Lang.Object requires each non-null argument, including the interface-typed
				// executor, to be a Java-backed instance; otherwise the cast throws.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((cacheManager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cacheManager).Handle);
				__args [2] = new JniArgumentValue ((zentezaApiClient == null) ? IntPtr.Zero : ((global::Java.Lang.Object) zentezaApiClient).Handle);
				__args [3] = new JniArgumentValue ((executor == null) ? IntPtr.Zero : ((global::Java.Lang.Object) executor).Handle);
				// The four handles in __args follow the constructor signature order: Context,
				// CacheManager, ZentezaApiClient and then Executor. SetHandle sits between the two
				// create calls so the peer is registered before the Java constructor body runs.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Lcom/zenteza/warren/persistence/CacheManager;Lcom/zenteza/warren/ZentezaApiClient;Ljava/util/concurrent/Executor;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Lcom/zenteza/warren/persistence/CacheManager;Lcom/zenteza/warren/ZentezaApiClient;Ljava/util/concurrent/Executor;)V", this, __args);
			} finally {
				// These calls keep the argument wrappers reachable until both JNI calls return, so
				// a collection cannot finalize them and release the handles still stored in
				// __args.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (cacheManager);
				global::System.GC.KeepAlive (zentezaApiClient);
				global::System.GC.KeepAlive (executor);
			}
		}

		/// <summary>
		/// Named as the third Register argument, so the runtime can ask for it when a subclass
		/// overrides IsCrashReportEnabled.
		/// </summary>
		static Delegate GetIsCrashReportEnabledHandler ()
		{
			if (cb_isCrashReportEnabled == null)
				cb_isCrashReportEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsCrashReportEnabled);
			return cb_isCrashReportEnabled;
		}

		static bool n_IsCrashReportEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// Borrows the Java this reference with DoNotTransfer, because the reference belongs to
			// the calling Java frame.
			global::Com.Zenteza.Warren.Log.LogManager __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Log.LogManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsCrashReportEnabled;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.log']/class[@name='LogManager']/method[@name='isCrashReportEnabled' and count(parameter)=0]"
		[Register ("isCrashReportEnabled", "()Z", "GetIsCrashReportEnabledHandler")]
		public virtual unsafe bool IsCrashReportEnabled {
			get {
				// Calls isCrashReportEnabled virtually with no arguments and returns the Java
				// boolean as a C# bool.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isCrashReportEnabled.()Z", this, null);
			}
		}

		static Delegate GetIsLoggingEnabledHandler ()
		{
			if (cb_isLoggingEnabled == null)
				cb_isLoggingEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsLoggingEnabled);
			return cb_isLoggingEnabled;
		}

		static bool n_IsLoggingEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zenteza.Warren.Log.LogManager __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Log.LogManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java pair isLoggingEnabled and setLoggingEnabled is exposed as the single
			// LoggingEnabled property. The getter and setter each carry their own Register
			// attribute and callback.
			return __this.LoggingEnabled;
		}

		static Delegate GetSetLoggingEnabled_ZHandler ()
		{
			if (cb_setLoggingEnabled_Z == null)
				cb_setLoggingEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetLoggingEnabled_Z);
			return cb_setLoggingEnabled_Z;
		}

		static void n_SetLoggingEnabled_Z (IntPtr jnienv, IntPtr native__this, bool isEnabled)
		{
			global::Com.Zenteza.Warren.Log.LogManager __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Log.LogManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A Java call to setLoggingEnabled is routed to the managed setter, so a subclass
			// override of the setter takes effect.
			__this.LoggingEnabled = isEnabled;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.log']/class[@name='LogManager']/method[@name='isLoggingEnabled' and count(parameter)=0]"
		[Register ("isLoggingEnabled", "()Z", "GetIsLoggingEnabledHandler")]
		public virtual unsafe bool LoggingEnabled {
			get {
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isLoggingEnabled.()Z", this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.log']/class[@name='LogManager']/method[@name='setLoggingEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setLoggingEnabled", "(Z)V", "GetSetLoggingEnabled_ZHandler")]
			set {
				// A bool needs no JNI reference, so no cleanup is required after the call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setLoggingEnabled.(Z)V", this, __args);
			}
		}

		static Delegate GetAddCustomData_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_addCustomData_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_addCustomData_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_AddCustomData_Ljava_lang_String_Ljava_lang_String_);
			return cb_addCustomData_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// The incoming string references belong to the Java caller, so GetString copies them with
		/// DoNotTransfer and does not delete them.
		/// </summary>
		static void n_AddCustomData_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value)
		{
			global::Com.Zenteza.Warren.Log.LogManager __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Log.LogManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			string value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
			__this.AddCustomData (key, value);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.log']/class[@name='LogManager']/method[@name='addCustomData' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("addCustomData", "(Ljava/lang/String;Ljava/lang/String;)V", "GetAddCustomData_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void AddCustomData (string key, string value)
		{
			// Both Java strings are created before try, and finally deletes both even if the call
			// throws. For example, AddCustomData("k", "v") passes two local references in
			// __args[0] and __args[1] and then frees them.
			IntPtr native_key = JNIEnv.NewString (key);
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (native_value);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("addCustomData.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		static Delegate GetRemoveCustomData_Ljava_lang_String_Handler ()
		{
			if (cb_removeCustomData_Ljava_lang_String_ == null)
				cb_removeCustomData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveCustomData_Ljava_lang_String_);
			return cb_removeCustomData_Ljava_lang_String_;
		}

		static void n_RemoveCustomData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			global::Com.Zenteza.Warren.Log.LogManager __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Log.LogManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			__this.RemoveCustomData (key);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.log']/class[@name='LogManager']/method[@name='removeCustomData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("removeCustomData", "(Ljava/lang/String;)V", "GetRemoveCustomData_Ljava_lang_String_Handler")]
		public virtual unsafe void RemoveCustomData (string key)
		{
			// The single key string follows the same rule: it is created before the call and
			// deleted in finally.
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("removeCustomData.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		static Delegate GetSaveLog_Lcom_zenteza_warren_ZentezaLogger_LoggerLevel_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_saveLog_Lcom_zenteza_warren_ZentezaLogger_LoggerLevel_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_saveLog_Lcom_zenteza_warren_ZentezaLogger_LoggerLevel_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLLL_V) n_SaveLog_Lcom_zenteza_warren_ZentezaLogger_LoggerLevel_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_saveLog_Lcom_zenteza_warren_ZentezaLogger_LoggerLevel_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_SaveLog_Lcom_zenteza_warren_ZentezaLogger_LoggerLevel_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_level, IntPtr native_context, IntPtr native_message, IntPtr native_exClass, IntPtr native_threadId)
		{
			global::Com.Zenteza.Warren.Log.LogManager __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Log.LogManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The level argument is wrapped as a managed LoggerLevel without taking ownership. The
			// four strings that follow are copied, not released.
			global::Com.Zenteza.Warren.ZentezaLogger.LoggerLevel level = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.ZentezaLogger.LoggerLevel> (native_level, JniHandleOwnership.DoNotTransfer);
			string context = JNIEnv.GetString (native_context, JniHandleOwnership.DoNotTransfer);
			string message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			string exClass = JNIEnv.GetString (native_exClass, JniHandleOwnership.DoNotTransfer);
			string threadId = JNIEnv.GetString (native_threadId, JniHandleOwnership.DoNotTransfer);
			__this.SaveLog (level, context, message, exClass, threadId);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.log']/class[@name='LogManager']/method[@name='saveLog' and count(parameter)=5 and parameter[1][@type='com.zenteza.warren.ZentezaLogger.LoggerLevel'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String']]"
		[Register ("saveLog", "(Lcom/zenteza/warren/ZentezaLogger$LoggerLevel;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetSaveLog_Lcom_zenteza_warren_ZentezaLogger_LoggerLevel_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void SaveLog (global::Com.Zenteza.Warren.ZentezaLogger.LoggerLevel level, string context, string message, string exClass, string threadId)
		{
			// Four local references are created here, one for each string parameter, and they must
			// all be freed in the finally block below.
			IntPtr native_context = JNIEnv.NewString (context);
			IntPtr native_message = JNIEnv.NewString (message);
			IntPtr native_exClass = JNIEnv.NewString (exClass);
			IntPtr native_threadId = JNIEnv.NewString (threadId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				// The level is passed by its existing handle rather than a new reference. The
				// argument order must match the signature: LoggerLevel first, then context,
				// message, exClass and threadId.
				__args [0] = new JniArgumentValue ((level == null) ? IntPtr.Zero : ((global::Java.Lang.Object) level).Handle);
				__args [1] = new JniArgumentValue (native_context);
				__args [2] = new JniArgumentValue (native_message);
				__args [3] = new JniArgumentValue (native_exClass);
				__args [4] = new JniArgumentValue (native_threadId);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("saveLog.(Lcom/zenteza/warren/ZentezaLogger$LoggerLevel;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Only the four strings this method created are deleted. The level's handle
				// belongs to its wrapper, which KeepAlive holds until the JNI call has returned.
				JNIEnv.DeleteLocalRef (native_context);
				JNIEnv.DeleteLocalRef (native_message);
				JNIEnv.DeleteLocalRef (native_exClass);
				JNIEnv.DeleteLocalRef (native_threadId);
				global::System.GC.KeepAlive (level);
			}
		}

		static Delegate GetSendSdkLogsHandler ()
		{
			if (cb_sendSdkLogs == null)
				cb_sendSdkLogs = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SendSdkLogs);
			return cb_sendSdkLogs;
		}

		static void n_SendSdkLogs (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zenteza.Warren.Log.LogManager __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Log.LogManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards a Java sendSdkLogs call to the managed SendSdkLogs, which a subclass may
			// override.
			__this.SendSdkLogs ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.log']/class[@name='LogManager']/method[@name='sendSdkLogs' and count(parameter)=0]"
		[Register ("sendSdkLogs", "()V", "GetSendSdkLogsHandler")]
		public virtual unsafe void SendSdkLogs ()
		{
			// No arguments are passed, so a null pointer is given in place of an argument array.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("sendSdkLogs.()V", this, null);
		}

		static Delegate GetSetMaxEntries_IHandler ()
		{
			if (cb_setMaxEntries_I == null)
				cb_setMaxEntries_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetMaxEntries_I);
			return cb_setMaxEntries_I;
		}

		static void n_SetMaxEntries_I (IntPtr jnienv, IntPtr native__this, int maxEntries)
		{
			global::Com.Zenteza.Warren.Log.LogManager __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Log.LogManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The int arrives as a plain value, so there is nothing to convert or release.
			__this.SetMaxEntries (maxEntries);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.log']/class[@name='LogManager']/method[@name='setMaxEntries' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setMaxEntries", "(I)V", "GetSetMaxEntries_IHandler")]
		public virtual unsafe void SetMaxEntries (int maxEntries)
		{
			// The int is packed directly into __args, so no local reference is created and no
			// finally block is needed.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxEntries);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setMaxEntries.(I)V", this, __args);
		}

		static Delegate GetUpdateCrashReportConfig_ZLjava_lang_String_IHandler ()
		{
			if (cb_updateCrashReportConfig_ZLjava_lang_String_I == null)
				cb_updateCrashReportConfig_ZLjava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZLI_V) n_UpdateCrashReportConfig_ZLjava_lang_String_I);
			return cb_updateCrashReportConfig_ZLjava_lang_String_I;
		}

		static void n_UpdateCrashReportConfig_ZLjava_lang_String_I (IntPtr jnienv, IntPtr native__this, bool enabled, IntPtr native_collectFilter, int batchMax)
		{
			global::Com.Zenteza.Warren.Log.LogManager __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Log.LogManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Only the middle argument needs conversion; enabled and batchMax arrive as plain
			// values.
			string collectFilter = JNIEnv.GetString (native_collectFilter, JniHandleOwnership.DoNotTransfer);
			__this.UpdateCrashReportConfig (enabled, collectFilter, batchMax);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.log']/class[@name='LogManager']/method[@name='updateCrashReportConfig' and count(parameter)=3 and parameter[1][@type='boolean'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
		[Register ("updateCrashReportConfig", "(ZLjava/lang/String;I)V", "GetUpdateCrashReportConfig_ZLjava_lang_String_IHandler")]
		public virtual unsafe void UpdateCrashReportConfig (bool enabled, string collectFilter, int batchMax)
		{
			// The argument order must follow "(ZLjava/lang/String;I)V". For example,
			// UpdateCrashReportConfig(true, filter, DefaultCrashSendBatchMax) places true, the
			// string handle and 5 in __args[0..2].
			IntPtr native_collectFilter = JNIEnv.NewString (collectFilter);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (enabled);
				__args [1] = new JniArgumentValue (native_collectFilter);
				__args [2] = new JniArgumentValue (batchMax);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("updateCrashReportConfig.(ZLjava/lang/String;I)V", this, __args);
			} finally {
				// Only the filter string was created here, so only its local reference is
				// released.
				JNIEnv.DeleteLocalRef (native_collectFilter);
			}
		}

		/// <summary>
		/// Every constructor, method and field call above resolves its member ID against this Java
		/// class using its "name.signature" string. The class name must match the class Register
		/// attribute.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/log/LogManager", typeof (LogManager));
	}
}
