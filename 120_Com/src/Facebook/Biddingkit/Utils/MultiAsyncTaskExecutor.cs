/*
 * Exposes a Java executor class to managed code. Two static properties read the Java static fields
 * that hold a general executor and a scheduled executor service. Execute forwards a runnable to
 * the Java execute method. Outgoing calls go through the shared _members table, which resolves and
 * caches JNI field and method IDs by their name-and-signature strings. The static
 * n_Execute_Ljava_lang_Runnable_ callback carries calls the other way, from Java into a managed
 * override of Execute.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Facebook.Biddingkit.Utils {
	[global::Android.Runtime.Register ("com/facebook/biddingkit/utils/MultiAsyncTaskExecutor", DoNotGenerateAcw=true)]
	public class MultiAsyncTaskExecutor : global::Java.Lang.Object, global::Java.Util.Concurrent.IExecutor {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.facebook.biddingkit.utils']/class[@name='MultiAsyncTaskExecutor']/field[@name='GENERAL_EXECUTOR']"
		[Register ("GENERAL_EXECUTOR")]
		public static global::Java.Util.Concurrent.IExecutor GeneralExecutor {
			get {
				// Each read fetches the field again and wraps the returned local reference, and
				// TransferLocalRef hands its release to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IExecutor> (_members.StaticFields.GetObjectValue ("GENERAL_EXECUTOR.Ljava/util/concurrent/Executor;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.facebook.biddingkit.utils']/class[@name='MultiAsyncTaskExecutor']/field[@name='SCHEDULED_EXECUTOR']"
		[Register ("SCHEDULED_EXECUTOR")]
		public static global::Java.Util.Concurrent.IScheduledExecutorService ScheduledExecutor {
			get {
				return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IScheduledExecutorService> (_members.StaticFields.GetObjectValue ("SCHEDULED_EXECUTOR.Ljava/util/concurrent/ScheduledExecutorService;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>
		/// Every member below shares this table. ThresholdClass and ThresholdType report this Java
		/// class and managed type, and the runtime compares them with the instance's own type to
		/// choose between virtual and non-virtual Java calls.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/utils/MultiAsyncTaskExecutor", typeof (MultiAsyncTaskExecutor));

		internal static new nint class_ref {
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
		/// The runtime uses this to wrap an existing Java object, and transfer says whether the
		/// wrapper takes over the reference.
		/// </summary>
		protected MultiAsyncTaskExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static Delegate? cb_execute_Ljava_lang_Runnable_;
		/// <summary>
		/// Builds the native callback delegate once and caches it in the static field.
		/// CreateDelegate wraps it so a managed exception is handled at the JNI boundary rather
		/// than escaping into native code.
		/// </summary>
		static Delegate GetExecute_Ljava_lang_Runnable_Handler ()
		{
			if (cb_execute_Ljava_lang_Runnable_ == null)
				cb_execute_Ljava_lang_Runnable_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Execute_Ljava_lang_Runnable_);
			return cb_execute_Ljava_lang_Runnable_;
		}

		/// <summary>
		/// Entered from Java. Both handles are borrowed from the JNI call, so DoNotTransfer leaves
		/// their release to Java, and a null runnable arrives as a null p0.
		/// </summary>
		static void n_Execute_Ljava_lang_Runnable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Facebook.Biddingkit.Utils.MultiAsyncTaskExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Utils.MultiAsyncTaskExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.IRunnable? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.IRunnable> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Execute (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.utils']/class[@name='MultiAsyncTaskExecutor']/method[@name='execute' and count(parameter)=1 and parameter[1][@type='java.lang.Runnable']]"
		[Register ("execute", "(Ljava/lang/Runnable;)V", "GetExecute_Ljava_lang_Runnable_Handler")]
		public virtual unsafe void Execute (global::Java.Lang.IRunnable? p0)
		{
			try {
				// One argument slot on the stack, and a null runnable is sent as a JNI null
				// handle.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) (object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("execute.(Ljava/lang/Runnable;)V", this, __args);
			} finally {
				// Keeps the wrapper for p0 alive until the call returns, so its Java reference is
				// not released mid-call.
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}
