/*
 * Wraps a Java session class so managed code can call its observe, setSessionCallback and
 * setSessionData methods, and so Java can reach managed overrides of those same methods. Each
 * managed call packs its arguments into a JniArgumentValue buffer and invokes through the shared
 * _members peer table. Each n_ method is the reverse path: it looks up the managed peer for the
 * Java receiver and calls the virtual member. Both setters return the Java method's AppSession
 * result wrapped as a managed peer. The nested ISessionCallback interface and its invoker let a
 * plain Java callback object be used from managed code, and let Java call onSessionTimeout on a
 * managed implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Utility
{

	/// <java-name>
	/// com/zenteza/warren/utility/AppSession
	/// </java-name>
	[global::Android.Runtime.Register("com/zenteza/warren/utility/AppSession", DoNotGenerateAcw = true)]
	public class AppSession : global::Java.Lang.Object
	{
		/// <summary>
		/// These hold the delegates for the Java-to-managed direction. Each is built on the first
		/// request by its Get...Handler method and reused afterwards, and the static field keeps it
		/// referenced for as long as the type is loaded.
		/// </summary>
		static Delegate cb_observe;
		static Delegate cb_setSessionCallback_Lcom_zenteza_warren_utility_AppSession_SessionCallback_;
		static Delegate cb_setSessionData_Lcom_zenteza_warren_SessionData_;

		/// <summary>
		/// This is the one peer table for the Java class. Every member below resolves its class,
		/// method IDs and invocation through it, keyed by "name.signature" strings.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers("com/zenteza/warren/utility/AppSession", typeof(AppSession));

		internal static IntPtr class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		protected override IntPtr ThresholdClass
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer tells the base how to treat the
		/// incoming reference.
		/// </summary>
		protected AppSession(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register(".ctor", "()V", "")]
		public unsafe AppSession() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already bound to this peer, so a second one
			// is not created.
			if (Handle != IntPtr.Zero)
				return;

			// StartCreateInstance receives GetType() so a managed subclass gets its own Java type.
			// SetHandle with TransferLocalRef makes the peer own the returned local reference.
			// FinishCreateInstance then completes construction with the "()V" constructor.
			JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
			SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance("()V", this, null);
		}

		/// <summary>
		/// The Register attribute on Observe names this method, so the runtime asks it for the
		/// native-callback delegate; the delegate is created on the first call and cached in
		/// cb_observe.
		/// </summary>
		static Delegate GetObserveHandler()
		{
			if (cb_observe == null)
				cb_observe = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_Observe));
			return cb_observe;
		}

		/// <summary>
		/// Java reaches this when observe is called on an object whose managed peer overrides it.
		/// DoNotTransfer leaves the caller's reference untouched, and the call goes through the
		/// virtual Observe so that the override runs.
		/// </summary>
		static void n_Observe(IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<AppSession>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Observe();
		}

		/// <java-name>
		/// observe
		/// </java-name>
		[global::Android.Runtime.Register("observe", "()V", "GetObserveHandler")]
		public virtual unsafe void Observe()
		{
			// Calls the Java observe method with no arguments and no result.
			_members.InstanceMethods.InvokeVirtualVoidMethod("observe.()V", this, null);
		}

		static Delegate GetSetSessionCallback_Lcom_zenteza_warren_utility_AppSession_SessionCallback_Handler()
		{
			if (cb_setSessionCallback_Lcom_zenteza_warren_utility_AppSession_SessionCallback_ == null)
				cb_setSessionCallback_Lcom_zenteza_warren_utility_AppSession_SessionCallback_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_SetSessionCallback_Lcom_zenteza_warren_utility_AppSession_SessionCallback_));
			return cb_setSessionCallback_Lcom_zenteza_warren_utility_AppSession_SessionCallback_;
		}

		/// <summary>
		/// This is the Java-to-managed path for setSessionCallback. The receiver and the argument
		/// are both looked up without taking ownership, and the managed AppSession that comes back
		/// is turned into a new local reference for Java to receive.
		/// </summary>
		static IntPtr n_SetSessionCallback_Lcom_zenteza_warren_utility_AppSession_SessionCallback_(IntPtr jnienv, IntPtr native__this, IntPtr native_sessionCallback)
		{
			AppSession session = global::Java.Lang.Object.GetObject<AppSession>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			ISessionCallback sessionCallback = global::Java.Lang.Object.GetObject<ISessionCallback>(native_sessionCallback, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(session.SetSessionCallback(sessionCallback));
		}

		[global::Android.Runtime.Register("setSessionCallback", "(Lcom/zenteza/warren/utility/AppSession$SessionCallback;)Lcom/zenteza/warren/utility/AppSession;", "GetSetSessionCallback_Lcom_zenteza_warren_utility_AppSession_SessionCallback_Handler")]
		public virtual unsafe global::Com.Zenteza.Warren.Utility.AppSession SetSessionCallback(global::Com.Zenteza.Warren.Utility.AppSession.ISessionCallback sessionCallback)
		{
			try
			{
				// A one-slot argument buffer on the stack; a null callback goes to Java as
				// IntPtr.Zero, a Java null.
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(sessionCallback == null ? IntPtr.Zero : ((global::Java.Lang.Object)sessionCallback).Handle);
				JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("setSessionCallback.(Lcom/zenteza/warren/utility/AppSession$SessionCallback;)Lcom/zenteza/warren/utility/AppSession;", this, args);
				// The returned local reference is adopted by the wrapper through TransferLocalRef.
				// It may be this same peer or another AppSession, depending on what the Java
				// method returns.
				return global::Java.Lang.Object.GetObject<AppSession>(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
			finally
			{
				// Only the raw handle went into args, so this keeps the managed callback reachable
				// until the Java call has finished; otherwise the collector could finalize it
				// mid-call.
				GC.KeepAlive(sessionCallback);
			}
		}

		static Delegate GetSetSessionData_Lcom_zenteza_warren_SessionData_Handler()
		{
			if (cb_setSessionData_Lcom_zenteza_warren_SessionData_ == null)
				cb_setSessionData_Lcom_zenteza_warren_SessionData_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_SetSessionData_Lcom_zenteza_warren_SessionData_));
			return cb_setSessionData_Lcom_zenteza_warren_SessionData_;
		}

		/// <summary>
		/// This mirrors the callback setter's entry point, here resolving the argument as
		/// SessionData.
		/// </summary>
		static IntPtr n_SetSessionData_Lcom_zenteza_warren_SessionData_(IntPtr jnienv, IntPtr native__this, IntPtr native_sessionData)
		{
			AppSession session = global::Java.Lang.Object.GetObject<AppSession>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Zenteza.Warren.SessionData sessionData = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.SessionData>(native_sessionData, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(session.SetSessionData(sessionData));
		}

		/// <java-name>
		/// setSessionData
		/// </java-name>
		[global::Android.Runtime.Register("setSessionData", "(Lcom/zenteza/warren/SessionData;)Lcom/zenteza/warren/utility/AppSession;", "GetSetSessionData_Lcom_zenteza_warren_SessionData_Handler")]
		public virtual unsafe global::Com.Zenteza.Warren.Utility.AppSession SetSessionData(global::Com.Zenteza.Warren.SessionData sessionData)
		{
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				// A null sessionData is sent as a Java null.
				args[0] = new JniArgumentValue(sessionData == null ? IntPtr.Zero : sessionData.Handle);
				JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("setSessionData.(Lcom/zenteza/warren/SessionData;)Lcom/zenteza/warren/utility/AppSession;", this, args);
				return global::Java.Lang.Object.GetObject<AppSession>(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
			finally
			{
				// Keeps sessionData reachable until the Java call has returned, because args holds
				// only its handle.
				GC.KeepAlive(sessionData);
			}
		}

		/// <java-name>
		/// com/zenteza/warren/utility/AppSession$SessionCallback
		/// </java-name>
		[global::Android.Runtime.Register("com/zenteza/warren/utility/AppSession$SessionCallback", "", "Com.Zenteza.Warren.Utility.AppSession/ISessionCallbackInvoker")]
		public interface ISessionCallback : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
		{

			/// <summary>
			/// The handler string names the invoker type, which supplies the native-callback
			/// delegate for managed implementations of this interface.
			/// </summary>
			[global::Android.Runtime.Register("onSessionTimeout", "()V", "GetOnSessionTimeoutHandler:Com.Zenteza.Warren.Utility.AppSession/ISessionCallbackInvoker, lorlabex")]
			void OnSessionTimeout();
		}

		/// <summary>
		/// Lets a Java object that implements the callback but has no managed class be used as
		/// ISessionCallback; the interface's Register attribute points GetObject lookups to this
		/// type.
		/// </summary>
		[global::Android.Runtime.Register("com/zenteza/warren/utility/AppSession$SessionCallback", DoNotGenerateAcw = true)]
		internal class ISessionCallbackInvoker : global::Java.Lang.Object, ISessionCallback
		{
			static readonly JniPeerMembers _members = new XAPeerMembers("com/zenteza/warren/utility/AppSession$SessionCallback", typeof(ISessionCallbackInvoker));

			static Delegate cb_onSessionTimeout;

			/// <summary>
			/// These are per-instance: a global reference to the object's concrete Java class, and
			/// the method ID looked up from that class on first use.
			/// </summary>
			IntPtr class_ref;
			IntPtr id_onSessionTimeout;

			static IntPtr java_class_ref
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override JniPeerMembers JniPeerMembers
			{
				get { return _members; }
			}

			protected override IntPtr ThresholdClass
			{
				// The threshold is the instance's own class rather than the interface.
				get { return class_ref; }
			}

			protected override Type ThresholdType
			{
				get { return _members.ManagedPeerType; }
			}

			public static ISessionCallback GetObject(IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<ISessionCallback>(handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor takes the handle. A Java object that does not
			/// implement the callback interface is therefore rejected with InvalidCastException and
			/// never wrapped.
			/// </summary>
			static IntPtr Validate(IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
					throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance(handle), "com.zenteza.warren.utility.AppSession.SessionCallback"));
				return handle;
			}

			/// <summary>
			/// Releases the global class reference before the base releases the object handle.
			/// Zeroing it makes a second Dispose skip the delete.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef(class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose(disposing);
			}

			public ISessionCallbackInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
			{
				// GetObjectClass returns a local reference that is only valid in the current
				// native frame. It is promoted to a global reference kept in class_ref, and the
				// local one is deleted at once.
				IntPtr localRef = JNIEnv.GetObjectClass(Handle);
				class_ref = JNIEnv.NewGlobalRef(localRef);
				JNIEnv.DeleteLocalRef(localRef);
			}

			static Delegate GetOnSessionTimeoutHandler()
			{
				if (cb_onSessionTimeout == null)
					cb_onSessionTimeout = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnSessionTimeout));
				return cb_onSessionTimeout;
			}

			/// <summary>
			/// Java calls this on a managed implementation of the interface; the peer is resolved
			/// as ISessionCallback and its OnSessionTimeout runs.
			/// </summary>
			static void n_OnSessionTimeout(IntPtr jnienv, IntPtr native__this)
			{
				global::Java.Lang.Object.GetObject<ISessionCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnSessionTimeout();
			}

			public void OnSessionTimeout()
			{
				// The method ID is resolved lazily against the object's concrete class and reused
				// on later calls.
				if (id_onSessionTimeout == IntPtr.Zero)
					id_onSessionTimeout = JNIEnv.GetMethodID(class_ref, "onSessionTimeout", "()V");
				JNIEnv.CallVoidMethod(Handle, id_onSessionTimeout);
			}
		}
	}
}
