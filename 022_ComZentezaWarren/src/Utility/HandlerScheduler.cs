/*
 * Binds a Java scheduler class that implements IScheduler. It forwards a Runnable with a long
 * delay, with or without a string tag, and forwards cancel calls either by tag or with no
 * argument. Each virtual method comes in three parts: the public method calls into Java through
 * _members, and a static n_ callback lets Java reach a C# override. A Get...Handler method, named
 * in the Register attribute, builds that callback's delegate once and caches it in a static field.
 * The no-argument constructor creates the Java object unless a handle is already attached.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Utility {
	[Register ("com/zenteza/warren/utility/HandlerScheduler", DoNotGenerateAcw=true)]
	public class HandlerScheduler : global::Java.Lang.Object, global::Com.Zenteza.Warren.Utility.IScheduler {
		internal static new IntPtr class_ref {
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

		protected HandlerScheduler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/utility/HandlerScheduler", typeof (HandlerScheduler));
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe HandlerScheduler () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// Skips Java construction when a Java instance is already attached to this wrapper.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-C# cancel callback; it stays null until the runtime
		/// first asks for the handler.
		/// </summary>
		static Delegate? cb_cancel_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCancel_Ljava_lang_String_Handler ()
		{
			// Creates the delegate on first request and reuses it on later requests.
			if (cb_cancel_Ljava_lang_String_ == null)
				cb_cancel_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Cancel_Ljava_lang_String_);
			return cb_cancel_Ljava_lang_String_;
		}

		static void n_Cancel_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag)
		{
			// Finds the managed wrapper for Java's this. DoNotTransfer is used because the
			// reference belongs to the JNI call frame, not to this callback.
			global::Com.Zenteza.Warren.Utility.HandlerScheduler __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Utility.HandlerScheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a managed string. The ! only silences the nullability
			// warning, so a null tag from Java still reaches Cancel as null.
			string? tag = JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer);
			// Dispatches virtually, so a C# subclass's Cancel override runs when Java calls cancel
			// on it.
			__this.Cancel (tag!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/class[@name='HandlerScheduler']/method[@name='cancel' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("cancel", "(Ljava/lang/String;)V", "GetCancel_Ljava_lang_String_Handler")]
		public virtual unsafe void Cancel (string tag)
		{
			const string __id = "cancel.(Ljava/lang/String;)V";
			// The tag becomes a new Java string local reference, which is released in finally
			// whether or not the call throws.
			IntPtr native_tag = JNIEnv.NewString (tag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_tag);
				// Targets this object's Java instance through InvokeVirtualVoidMethod, running the
				// Java cancel(String) method.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_tag);
			}
		}

		static Delegate? cb_cancelAll;
#pragma warning disable 0169
		static Delegate GetCancelAllHandler ()
		{
			if (cb_cancelAll == null)
				cb_cancelAll = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CancelAll);
			return cb_cancelAll;
		}

		static void n_CancelAll (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zenteza.Warren.Utility.HandlerScheduler __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Utility.HandlerScheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CancelAll ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/class[@name='HandlerScheduler']/method[@name='cancelAll' and count(parameter)=0]"
		[Register ("cancelAll", "()V", "GetCancelAllHandler")]
		public virtual unsafe void CancelAll ()
		{
			const string __id = "cancelAll.()V";
			try {
				// With no arguments, null is passed in place of an argument array.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate? cb_schedule_Ljava_lang_Runnable_Ljava_lang_String_J;
#pragma warning disable 0169
		static Delegate GetSchedule_Ljava_lang_Runnable_Ljava_lang_String_JHandler ()
		{
			if (cb_schedule_Ljava_lang_Runnable_Ljava_lang_String_J == null)
				cb_schedule_Ljava_lang_Runnable_Ljava_lang_String_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, long>) n_Schedule_Ljava_lang_Runnable_Ljava_lang_String_J);
			return cb_schedule_Ljava_lang_Runnable_Ljava_lang_String_J;
		}

		static void n_Schedule_Ljava_lang_Runnable_Ljava_lang_String_J (IntPtr jnienv, IntPtr native__this, IntPtr native_runnable, IntPtr native_tag, long delay)
		{
			global::Com.Zenteza.Warren.Utility.HandlerScheduler __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Utility.HandlerScheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The runnable is wrapped without taking ownership of Java's reference; the ! again
			// only affects nullability warnings.
			global::Java.Lang.IRunnable? runnable = global::Java.Lang.Object.GetObject<global::Java.Lang.IRunnable> (native_runnable, JniHandleOwnership.DoNotTransfer)!;
			string? tag = JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer);
			// Calls the three-argument overload. The two Schedule overloads are told apart by
			// their JNI signatures, one with the String tag and one without.
			__this.Schedule (runnable, tag!, delay);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/class[@name='HandlerScheduler']/method[@name='schedule' and count(parameter)=3 and parameter[1][@type='java.lang.Runnable'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='long']]"
		[Register ("schedule", "(Ljava/lang/Runnable;Ljava/lang/String;J)V", "GetSchedule_Ljava_lang_Runnable_Ljava_lang_String_JHandler")]
		public virtual unsafe void Schedule (global::Java.Lang.IRunnable? runnable, string tag, long delay)
		{
			const string __id = "schedule.(Ljava/lang/Runnable;Ljava/lang/String;J)V";
			IntPtr native_tag = JNIEnv.NewString (tag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null runnable is passed to Java as a null reference.
				__args [0] = new JniArgumentValue (runnable == null ? IntPtr.Zero : ((global::Java.Lang.Object) runnable).Handle);
				__args [1] = new JniArgumentValue (native_tag);
				// The delay goes to Java as a long (J) with no conversion, so its units are
				// whatever the Java method expects.
				__args [2] = new JniArgumentValue (delay);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_tag);
				GC.KeepAlive (runnable);
			}
		}

		static Delegate? cb_schedule_Ljava_lang_Runnable_J;
#pragma warning disable 0169
		static Delegate GetSchedule_Ljava_lang_Runnable_JHandler ()
		{
			if (cb_schedule_Ljava_lang_Runnable_J == null)
				cb_schedule_Ljava_lang_Runnable_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long>) n_Schedule_Ljava_lang_Runnable_J);
			return cb_schedule_Ljava_lang_Runnable_J;
		}

		static void n_Schedule_Ljava_lang_Runnable_J (IntPtr jnienv, IntPtr native__this, IntPtr native_runnable, long delay)
		{
			global::Com.Zenteza.Warren.Utility.HandlerScheduler __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Utility.HandlerScheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.IRunnable? runnable = global::Java.Lang.Object.GetObject<global::Java.Lang.IRunnable> (native_runnable, JniHandleOwnership.DoNotTransfer)!;
			// Same flow as the tagged callback, minus the string conversion.
			__this.Schedule (runnable, delay);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/class[@name='HandlerScheduler']/method[@name='schedule' and count(parameter)=2 and parameter[1][@type='java.lang.Runnable'] and parameter[2][@type='long']]"
		[Register ("schedule", "(Ljava/lang/Runnable;J)V", "GetSchedule_Ljava_lang_Runnable_JHandler")]
		public virtual unsafe void Schedule (global::Java.Lang.IRunnable? runnable, long delay)
		{
			const string __id = "schedule.(Ljava/lang/Runnable;J)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (runnable == null ? IntPtr.Zero : ((global::Java.Lang.Object) runnable).Handle);
				__args [1] = new JniArgumentValue (delay);
				// Only the runnable is a reference here, so no local reference needs deleting
				// afterwards; the finally block just keeps it alive.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (runnable);
			}
		}

	}
}
