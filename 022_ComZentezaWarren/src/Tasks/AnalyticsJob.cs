/*
 * Wraps the Java class com/zenteza/warren/tasks/AnalyticsJob so managed code can construct it and
 * read its constants and TAG field through JNI. A single static JniPeerMembers instance ties the
 * wrapper to the Java class and serves both the constructor and the static field read. The nested
 * Action type carries integer constants. IActionInvoker wraps a Java object of the Action class
 * and forwards annotationType, equals, hashCode and toString to it, resolving and caching each
 * method ID on first call. Its static n_ callbacks run the reverse path, when Java calls into a
 * managed implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Tasks {
	/// <java-name>com/zenteza/warren/tasks/AnalyticsJob</java-name>
	[global::Android.Runtime.Register ("com/zenteza/warren/tasks/AnalyticsJob", DoNotGenerateAcw=true)]
	public partial class AnalyticsJob : global::Java.Lang.Object {
		/// <summary>
		/// Holds the Java class binding that the constructor and the TAG static field read go
		/// through.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/tasks/AnalyticsJob", typeof (AnalyticsJob));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the declared Java class and managed type, which
		/// the binding runtime compares with an instance's runtime type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether this peer takes ownership of the
		/// JNI reference or only borrows it.
		/// </summary>
		protected AnalyticsJob (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <java-name>com/zenteza/warren/tasks/AnalyticsJob$Action</java-name>
		[global::Android.Runtime.Register ("com/zenteza/warren/tasks/AnalyticsJob$Action", DoNotGenerateAcw=true)]
		public abstract class Action : global::Java.Lang.Object {

			/// <java-name>RI</java-name>
			[global::Android.Runtime.Register ("RI")]
			public const int Ri = 0x0;

			/// <java-name>PING</java-name>
			[global::Android.Runtime.Register ("PING")]
			public const int Ping = 0x1;

			/// <summary>
			/// An internal constructor on an abstract class stops code outside this assembly from
			/// subclassing or instantiating Action.
			/// </summary>
			internal Action () {}
		}

		/// <summary>
		/// ActionConsts is marked obsolete with error set to true, so any reference to it fails to
		/// compile, and its private constructor blocks instantiation.
		/// </summary>
		[global::Android.Runtime.Register ("com/zenteza/warren/tasks/AnalyticsJob$Action", DoNotGenerateAcw=true)]
		[global::System.Obsolete ("Use the 'Action' type. This type will be removed in a future release.", true)]
		public abstract class ActionConsts : global::Com.Zenteza.Warren.Tasks.AnalyticsJob.Action {

			private ActionConsts ()
			{
			}
		}

		/// <java-name>com/zenteza/warren/tasks/AnalyticsJob$Action</java-name>
		[Register ("com/zenteza/warren/tasks/AnalyticsJob$Action", DoNotGenerateAcw=true)]
		internal class IActionInvoker : global::Java.Lang.Object, global::Com.Zenteza.Warren.Tasks.AnalyticsJob.IAction {
			/// <summary>
			/// Global reference to the wrapped object's runtime class, created in the constructor
			/// and released in Dispose; method IDs are looked up against this class rather than the
			/// declared one.
			/// </summary>
			IntPtr class_ref;

			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			public static new global::Com.Zenteza.Warren.Tasks.AnalyticsJob.IAction GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Tasks.AnalyticsJob.IAction> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor stores the handle: a Java object that is not an
			/// Action instance throws InvalidCastException naming its actual class, so no invoker
			/// is built around it.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.zenteza.warren.tasks.AnalyticsJob.Action"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Zeroing after the delete makes a second Dispose skip the delete instead of
				// releasing the same global reference twice.
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IActionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference valid only in the current JNI frame, so
				// it is promoted to a global one and the local one freed.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_annotationType;
#pragma warning disable 0169
			/// <summary>
			/// Creates the JNI-callable delegate on first request and caches it in a static field,
			/// so later registrations reuse the same delegate.
			/// </summary>
			static Delegate GetAnnotationTypeHandler ()
			{
				if (cb_annotationType == null)
					cb_annotationType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_AnnotationType);
				return cb_annotationType;
			}

			/// <summary>
			/// Called from Java: resolves the managed peer for native__this without taking
			/// ownership, calls AnnotationType and returns a new local handle for Java.
			/// </summary>
			static IntPtr n_AnnotationType (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.ToLocalJniHandle (GetObject<Com.Zenteza.Warren.Tasks.AnalyticsJob.IAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).AnnotationType ());
			}
#pragma warning restore 0169

			IntPtr id_annotationType;
			public unsafe global::Java.Lang.Class AnnotationType ()
			{
				// Resolved once per invoker against class_ref; IntPtr.Zero marks the ID as not yet
				// looked up.
				if (id_annotationType == IntPtr.Zero)
					id_annotationType = JNIEnv.GetMethodID (class_ref, "annotationType", "()Ljava/lang/Class;");
				// TransferLocalRef lets the returned Class wrapper take over the local reference
				// from CallObjectMethod.
				return global::Java.Lang.Object.GetObject<Java.Lang.Class> (JNIEnv.CallObjectMethod  (Handle, id_annotationType), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate cb_equals_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetEquals_Ljava_lang_Object_Handler ()
			{
				if (cb_equals_Ljava_lang_Object_ == null)
					cb_equals_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Equals_Ljava_lang_Object_);
				return cb_equals_Ljava_lang_Object_;
			}

			static bool n_Equals_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_obj)
			{
				global::Com.Zenteza.Warren.Tasks.AnalyticsJob.IAction __this = global::Java.Lang.Object.GetObject<Com.Zenteza.Warren.Tasks.AnalyticsJob.IAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Both references stay owned by Java (DoNotTransfer); obj is null when native_obj
				// is IntPtr.Zero.
				global::Java.Lang.Object obj = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_obj, JniHandleOwnership.DoNotTransfer);
				return __this.Equals (obj);
			}
#pragma warning restore 0169

			IntPtr id_equals_Ljava_lang_Object_;
			public unsafe bool Equals (global::Java.Lang.Object obj)
			{
				if (id_equals_Ljava_lang_Object_ == IntPtr.Zero)
					id_equals_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "equals", "(Ljava/lang/Object;)Z");
				// One stack-allocated argument slot carries obj's handle to the Java equals call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (obj);
				bool __rm = JNIEnv.CallBooleanMethod (Handle, id_equals_Ljava_lang_Object_, __args);
				return __rm;
			}

			static Delegate cb_hashCode;
#pragma warning disable 0169
			static Delegate GetGetHashCodeHandler ()
			{
				if (cb_hashCode == null)
					cb_hashCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetHashCode);
				return cb_hashCode;
			}

			static int n_GetHashCode (IntPtr jnienv, IntPtr native__this)
			{
				return GetObject<Com.Zenteza.Warren.Tasks.AnalyticsJob.IAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GetHashCode ();
			}
#pragma warning restore 0169

			IntPtr id_hashCode;
			public unsafe int GetHashCode ()
			{
				if (id_hashCode == IntPtr.Zero)
					id_hashCode = JNIEnv.GetMethodID (class_ref, "hashCode", "()I");
				int __rm = JNIEnv.CallIntMethod (Handle, id_hashCode);
				return __rm;
			}

			static Delegate cb_toString;
#pragma warning disable 0169
			static Delegate GetToStringHandler ()
			{
				if (cb_toString == null)
					cb_toString = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToString);
				return cb_toString;
			}

			static IntPtr n_ToString (IntPtr jnienv, IntPtr native__this)
			{
				// NewString copies the managed result into a new Java string, the form Java
				// expects back from toString.
				return JNIEnv.NewString (GetObject<Com.Zenteza.Warren.Tasks.AnalyticsJob.IAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ToString ());
			}
#pragma warning restore 0169

			IntPtr id_toString;
			public unsafe string ToString ()
			{
				if (id_toString == IntPtr.Zero)
					id_toString = JNIEnv.GetMethodID (class_ref, "toString", "()Ljava/lang/String;");
				// Because of TransferLocalRef, GetString converts the returned Java string and
				// then frees its local reference.
				string __rm = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_toString), JniHandleOwnership.TransferLocalRef);
				return __rm;
			}

			/// <summary>
			/// Binds the invoker to the Action Java class; java_class_ref and Validate use it for
			/// the instance check.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/tasks/AnalyticsJob$Action", typeof (IActionInvoker));
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.tasks']/class[@name='AnalyticsJob']/field[@name='EXTRA_ACTION']"
		[Register ("EXTRA_ACTION")]
		public const string ExtraAction = "action_extra";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.tasks']/class[@name='AnalyticsJob']/field[@name='TAG']"
		[Register ("TAG")]
		public static string Tag {
			get {
				// TAG is read from the Java static field on every access; each read yields a local
				// reference that GetString converts and then releases.
				global::Java.Interop.JniObjectReference __result = _members.StaticFields.GetObjectValue ("TAG.Ljava/lang/String;");
				return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenteza.warren.tasks']/class[@name='AnalyticsJob']/constructor[@name='AnalyticsJob' and count(parameter)=1 and parameter[1][@type='com.zenteza.warren.analytics.AdAnalytics']]"
		[Register (".ctor", "(Lcom/zenteza/warren/analytics/AdAnalytics;)V", "")]
		public unsafe AnalyticsJob (global::Com.Zenteza.Warren.Analytics.IAdAnalytics adAnalytics) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle here means a Java peer already exists for this object, so creating
			// a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The interface argument is cast to Java.Lang.Object to reach its handle; a null
				// argument reaches Java as a null reference.
				__args [0] = new JniArgumentValue ((adAnalytics == null) ? IntPtr.Zero : ((global::Java.Lang.Object) adAnalytics).Handle);
				// Construction happens in two steps. StartCreateInstance creates the Java object
				// for GetType(), SetHandle binds this peer to it, and FinishCreateInstance then
				// completes the Java constructor call with the same signature and arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/zenteza/warren/analytics/AdAnalytics;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/zenteza/warren/analytics/AdAnalytics;)V", this, __args);
			} finally {
				// Keeps adAnalytics alive until the JNI calls finish, because only its raw handle
				// sits in the stack argument array and collecting the wrapper early could release
				// that reference.
				global::System.GC.KeepAlive (adAnalytics);
			}
		}
	}
}
