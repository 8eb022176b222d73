/*
 * Wraps a Java object of the Executors interface so C# can use it as IExecutors, and routes Java
 * calls back into C# implementations. Construction first checks that the handle really is an
 * instance of the interface, then stores a global reference to the object's own class. Each
 * property getter looks up its Java method ID against that class on first use, caches it per
 * instance, and calls it, wrapping the returned reference. Dispose releases the class reference
 * before the base wrapper is torn down.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Utility {
	[Register ("com/zenteza/warren/utility/Executors", DoNotGenerateAcw=true)]
	internal class IExecutorsInvoker : global::Java.Lang.Object, global::Com.Zenteza.Warren.Utility.IExecutors {
		/// <summary>
		/// Global reference to the wrapped object's concrete Java class, not the interface. It is
		/// created in the constructor, released in Dispose, and method IDs are looked up on it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// The interface's class handle from _members, used only to validate incoming handles.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the concrete class rather than the interface class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				return class_ref;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Returns the managed wrapper for the handle; transfer says who owns the reference.
		/// </summary>
		public static global::Com.Zenteza.Warren.Utility.IExecutors? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject <global::Com.Zenteza.Warren.Utility.IExecutors> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor argument, so a handle of the wrong type throws
		/// InvalidCastException before any wrapper state is set. The message gives the object's
		/// actual Java class name.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.zenteza.warren.utility.Executors"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The global reference is deleted once and the field zeroed, so a repeated Dispose
			// does not delete it again. This happens before the base class releases the object
			// handle.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IExecutorsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that dies with the current JNI frame. It is
			// promoted to a global reference for the wrapper's lifetime, and the local one is
			// deleted right away.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegates for Java-to-C# calls are built on first request and cached in static fields,
		/// one per getter.
		/// </summary>
		static Delegate? cb_getApiExecutor;
#pragma warning disable 0169
		static Delegate GetGetApiExecutorHandler ()
		{
			if (cb_getApiExecutor == null)
				cb_getApiExecutor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetApiExecutor);
			return cb_getApiExecutor;
		}

		static IntPtr n_GetApiExecutor (IntPtr jnienv, IntPtr native__this)
		{
			// Looks up the C# object behind Java's this, reads its ApiExecutor, and returns a new
			// local reference that Java takes as the method result. A null property gives a null
			// reference.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Utility.IExecutors> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ApiExecutor);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache, where zero means not yet looked up. It is per instance because the ID
		/// comes from this object's class_ref.
		/// </summary>
		IntPtr id_getApiExecutor;
		public global::Java.Util.Concurrent.IExecutorService? ApiExecutor {
			get {
				if (id_getApiExecutor == IntPtr.Zero)
					id_getApiExecutor = JNIEnv.GetMethodID (class_ref, "getApiExecutor", "()Ljava/util/concurrent/ExecutorService;");
				// CallObjectMethod returns a local reference that TransferLocalRef hands to the
				// new wrapper, so nothing is left to delete here.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IExecutorService> (JNIEnv.CallObjectMethod (Handle,  id_getApiExecutor), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getBackgroundExecutor;
#pragma warning disable 0169
		static Delegate GetGetBackgroundExecutorHandler ()
		{
			if (cb_getBackgroundExecutor == null)
				cb_getBackgroundExecutor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBackgroundExecutor);
			return cb_getBackgroundExecutor;
		}

		static IntPtr n_GetBackgroundExecutor (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Utility.IExecutors> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.BackgroundExecutor);
		}
#pragma warning restore 0169

		IntPtr id_getBackgroundExecutor;
		public global::Java.Util.Concurrent.IExecutorService? BackgroundExecutor {
			get {
				if (id_getBackgroundExecutor == IntPtr.Zero)
					id_getBackgroundExecutor = JNIEnv.GetMethodID (class_ref, "getBackgroundExecutor", "()Ljava/util/concurrent/ExecutorService;");
				// Same lookup-once-then-call pattern as ApiExecutor, with its own ID field.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IExecutorService> (JNIEnv.CallObjectMethod (Handle,  id_getBackgroundExecutor), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getIOExecutor;
#pragma warning disable 0169
		static Delegate GetGetIOExecutorHandler ()
		{
			if (cb_getIOExecutor == null)
				cb_getIOExecutor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIOExecutor);
			return cb_getIOExecutor;
		}

		static IntPtr n_GetIOExecutor (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Utility.IExecutors> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.IOExecutor);
		}
#pragma warning restore 0169

		/// <summary>
		/// IOExecutor, JobExecutor, LoggerExecutor and UIExecutor repeat the same callback, handler
		/// and cached-ID getter pattern.
		/// </summary>
		IntPtr id_getIOExecutor;
		public global::Java.Util.Concurrent.IExecutorService? IOExecutor {
			get {
				if (id_getIOExecutor == IntPtr.Zero)
					id_getIOExecutor = JNIEnv.GetMethodID (class_ref, "getIOExecutor", "()Ljava/util/concurrent/ExecutorService;");
				return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IExecutorService> (JNIEnv.CallObjectMethod (Handle,  id_getIOExecutor), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getJobExecutor;
#pragma warning disable 0169
		static Delegate GetGetJobExecutorHandler ()
		{
			if (cb_getJobExecutor == null)
				cb_getJobExecutor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetJobExecutor);
			return cb_getJobExecutor;
		}

		static IntPtr n_GetJobExecutor (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Utility.IExecutors> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.JobExecutor);
		}
#pragma warning restore 0169

		IntPtr id_getJobExecutor;
		public global::Java.Util.Concurrent.IExecutorService? JobExecutor {
			get {
				if (id_getJobExecutor == IntPtr.Zero)
					id_getJobExecutor = JNIEnv.GetMethodID (class_ref, "getJobExecutor", "()Ljava/util/concurrent/ExecutorService;");
				return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IExecutorService> (JNIEnv.CallObjectMethod (Handle,  id_getJobExecutor), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getLoggerExecutor;
#pragma warning disable 0169
		static Delegate GetGetLoggerExecutorHandler ()
		{
			if (cb_getLoggerExecutor == null)
				cb_getLoggerExecutor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLoggerExecutor);
			return cb_getLoggerExecutor;
		}

		static IntPtr n_GetLoggerExecutor (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Utility.IExecutors> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.LoggerExecutor);
		}
#pragma warning restore 0169

		IntPtr id_getLoggerExecutor;
		public global::Java.Util.Concurrent.IExecutorService? LoggerExecutor {
			get {
				if (id_getLoggerExecutor == IntPtr.Zero)
					id_getLoggerExecutor = JNIEnv.GetMethodID (class_ref, "getLoggerExecutor", "()Ljava/util/concurrent/ExecutorService;");
				return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IExecutorService> (JNIEnv.CallObjectMethod (Handle,  id_getLoggerExecutor), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getUIExecutor;
#pragma warning disable 0169
		static Delegate GetGetUIExecutorHandler ()
		{
			if (cb_getUIExecutor == null)
				cb_getUIExecutor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUIExecutor);
			return cb_getUIExecutor;
		}

		static IntPtr n_GetUIExecutor (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Utility.IExecutors> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.UIExecutor);
		}
#pragma warning restore 0169

		IntPtr id_getUIExecutor;
		public global::Java.Util.Concurrent.IExecutorService? UIExecutor {
			get {
				if (id_getUIExecutor == IntPtr.Zero)
					id_getUIExecutor = JNIEnv.GetMethodID (class_ref, "getUIExecutor", "()Ljava/util/concurrent/ExecutorService;");
				return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IExecutorService> (JNIEnv.CallObjectMethod (Handle,  id_getUIExecutor), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Binds this invoker to the Executors interface's JNI name; java_class_ref and
		/// JniPeerMembers read from it.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/zenteza/warren/utility/Executors", typeof (IExecutorsInvoker));
	}
}
