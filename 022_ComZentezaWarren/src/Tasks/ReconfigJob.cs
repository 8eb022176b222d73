/*
 * Wraps the Java class com/zenteza/warren/tasks/ReconfigJob, which is built from a ReconfigCall
 * callback object, and binds that callback interface in both directions. Managed code hands an
 * IReconfigCall to the constructor, which passes its handle to the Java constructor. When a Java
 * ReconfigCall object reaches managed code, IReconfigCallInvoker wraps it and forwards
 * ReConfigZenteza to the Java reConfigZenteza method. When Java calls reConfigZenteza on a managed
 * implementation, the Register attribute routes it to GetReConfigZentezaHandler, whose delegate
 * runs n_ReConfigZenteza.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Tasks {
	/// <java-name>com/zenteza/warren/tasks/ReconfigJob</java-name>
	[global::Android.Runtime.Register ("com/zenteza/warren/tasks/ReconfigJob", DoNotGenerateAcw=true)]
	public class ReconfigJob : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/tasks/ReconfigJob", typeof (ReconfigJob));

		internal static IntPtr class_ref {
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

		protected ReconfigJob (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <java-name>com/zenteza/warren/tasks/ReconfigJob$ReconfigCall</java-name>
		[global::Android.Runtime.Register ("com/zenteza/warren/tasks/ReconfigJob$ReconfigCall", "", "Com.Zenteza.Warren.Tasks.ReconfigJob/IReconfigCallInvoker")]
		public interface IReconfigCall : global::Android.Runtime.IJavaObject {
			/// <summary>
			/// The connector string names the handler method and invoker type the runtime uses to
			/// route Java calls of reConfigZenteza to a managed implementation.
			/// </summary>
			[global::Android.Runtime.Register ("reConfigZenteza", "()V", "GetReConfigZentezaHandler:Com.Zenteza.Warren.Tasks.ReconfigJob/IReconfigCallInvoker, nornenia_zenteza_adapter")]
			void ReConfigZenteza ();
		}

		/// <java-name>com/zenteza/warren/tasks/ReconfigJob$ReconfigCall</java-name>
		[Register ("com/zenteza/warren/tasks/ReconfigJob$ReconfigCall", DoNotGenerateAcw=true)]
		internal class IReconfigCallInvoker : global::Java.Lang.Object, global::Com.Zenteza.Warren.Tasks.ReconfigJob.IReconfigCall {
			/// <summary>
			/// Global reference to the wrapped object's runtime class; ReConfigZenteza looks up its
			/// method ID against it, and Dispose releases it.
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

			public static new global::Com.Zenteza.Warren.Tasks.ReconfigJob.IReconfigCall GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Tasks.ReconfigJob.IReconfigCall> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Rejects handles whose Java object is not a ReconfigCall before the base
				// constructor stores them, naming the actual class in the InvalidCastException.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.zenteza.warren.tasks.ReconfigJob.ReconfigCall"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Cleared after deletion so repeated Dispose calls do not free the global
				// reference twice.
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IReconfigCallInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// The class handle from GetObjectClass is local to this JNI frame, so a global
				// copy is kept and the local one freed.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_reConfigZenteza;
#pragma warning disable 0169
			static Delegate GetReConfigZentezaHandler ()
			{
				// Built once and cached statically, so every registration gets the same delegate
				// instance.
				if (cb_reConfigZenteza == null)
					cb_reConfigZenteza = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ReConfigZenteza);
				return cb_reConfigZenteza;
			}

			static void n_ReConfigZenteza (IntPtr jnienv, IntPtr native__this)
			{
				// Java keeps ownership of native__this (DoNotTransfer); the managed object
				// registered for it receives the call.
				global::Com.Zenteza.Warren.Tasks.ReconfigJob.IReconfigCall __this = global::Java.Lang.Object.GetObject<Com.Zenteza.Warren.Tasks.ReconfigJob.IReconfigCall> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.ReConfigZenteza ();
			}
#pragma warning restore 0169

			IntPtr id_reConfigZenteza;
			public unsafe void ReConfigZenteza ()
			{
				// Looked up on first call and cached per invoker; the signature ()V means no
				// arguments and no return value.
				if (id_reConfigZenteza == IntPtr.Zero)
					id_reConfigZenteza = JNIEnv.GetMethodID (class_ref, "reConfigZenteza", "()V");
				JNIEnv.CallVoidMethod (Handle, id_reConfigZenteza);
			}

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/tasks/ReconfigJob$ReconfigCall", typeof (IReconfigCallInvoker));
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.tasks']/class[@name='ReconfigJob']/field[@name='TAG']"
		[Register ("TAG")]
		public static string Tag {
			get {
				// Each access reads the Java static TAG field afresh and converts it, freeing the
				// local reference.
				global::Java.Interop.JniObjectReference __result = _members.StaticFields.GetObjectValue ("TAG.Ljava/lang/String;");
				return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenteza.warren.tasks']/class[@name='ReconfigJob']/constructor[@name='ReconfigJob' and count(parameter)=1 and parameter[1][@type='com.zenteza.warren.tasks.ReconfigJob.ReconfigCall']]"
		[Register (".ctor", "(Lcom/zenteza/warren/tasks/ReconfigJob$ReconfigCall;)V", "")]
		public unsafe ReconfigJob (global::Com.Zenteza.Warren.Tasks.ReconfigJob.IReconfigCall reconfigCall) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An existing Java peer means construction has already happened, so nothing more is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The callback is cast to Java.Lang.Object to get its handle, so an implementation
				// that is not a Java.Lang.Object throws InvalidCastException here; null is passed
				// as a null reference.
				__args [0] = new JniArgumentValue ((reconfigCall == null) ? IntPtr.Zero : ((global::Java.Lang.Object) reconfigCall).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/zenteza/warren/tasks/ReconfigJob$ReconfigCall;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/zenteza/warren/tasks/ReconfigJob$ReconfigCall;)V", this, __args);
			} finally {
				// Keeps the callback's managed wrapper alive while the JNI calls use its raw
				// handle.
				global::System.GC.KeepAlive (reconfigCall);
			}
		}
	}
}
