/*
 * Bridges a Java listener class and .NET for three callbacks: error, finished and next. For each
 * callback, a static native entry point takes the JNI handles, finds the managed wrapper for the
 * Java object, converts the arguments to .NET values and calls the matching virtual method. If
 * that method is not overridden, it calls the Java method with the same signature through the
 * shared member table. Each handler delegate is created on its first request and then cached in a
 * static field. The Register attributes link each Java name and signature to the getter that
 * supplies its handler.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Zenteza.Warren
{
	[Register("com/zenteza/warren/AdEventListener", DoNotGenerateAcw = true)]
	public class AdEventListener : global::Java.Lang.Object, global::Com.Zenteza.Warren.UI.Contract.IAdContractAdvertisementPresenterEventListener
	{
		/// <summary>
		/// Holds the lookup state for the Java class, keyed by its JNI name. The class handle, the
		/// threshold members and every Java method call below all use it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers("com/zenteza/warren/AdEventListener", typeof(AdEventListener));

		/// <summary>
		/// Each of these stays null until its getter first runs. The getter then stores the
		/// delegate and returns that same instance on later requests.
		/// </summary>
		static Delegate cb_onError_Lcom_zenteza_warren_error_ZentezaException_Ljava_lang_String_;
		static Delegate cb_onFinished;
		static Delegate cb_onNext_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;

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
		/// Wraps an existing Java object. The transfer value says whether this wrapper takes
		/// ownership of the handle it is given.
		/// </summary>
		protected AdEventListener(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		static Delegate GetOnError_Lcom_zenteza_warren_error_ZentezaException_Ljava_lang_String_Handler()
		{
			if (cb_onError_Lcom_zenteza_warren_error_ZentezaException_Ljava_lang_String_ == null)
				cb_onError_Lcom_zenteza_warren_error_ZentezaException_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_V(n_OnError_Lcom_zenteza_warren_error_ZentezaException_Ljava_lang_String_));
			return cb_onError_Lcom_zenteza_warren_error_ZentezaException_Ljava_lang_String_;
		}

		static void n_OnError_Lcom_zenteza_warren_error_ZentezaException_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_exception, IntPtr native_placementId)
		{
			// DoNotTransfer leaves the caller's JNI references unreleased, because they belong to
			// the native call frame.
			var __this = global::Java.Lang.Object.GetObject<AdEventListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var exception = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Error.ZentezaException>(native_exception, JniHandleOwnership.DoNotTransfer);
			var placementId = JNIEnv.GetString(native_placementId, JniHandleOwnership.DoNotTransfer);
			__this.OnError(exception, placementId);
		}

		[Register("onError", "(Lcom/zenteza/warren/error/ZentezaException;Ljava/lang/String;)V", "GetOnError_Lcom_zenteza_warren_error_ZentezaException_Ljava_lang_String_Handler")]
		public virtual unsafe void OnError(global::Com.Zenteza.Warren.Error.ZentezaException exception, string placementId)
		{
			// The method name joined with its JNI signature is the key used to look up the Java
			// method.
			const string __id = "onError.(Lcom/zenteza/warren/error/ZentezaException;Ljava/lang/String;)V";
			// NewString creates a JNI local reference. The finally block must delete it so
			// repeated calls do not use up the local reference table.
			IntPtr native_placementId = JNIEnv.NewString(placementId);
			try
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue[2];
				// A null exception is passed to Java as a zero handle, which Java receives as
				// null.
				__args[0] = new JniArgumentValue((exception == null) ? IntPtr.Zero : ((global::Java.Lang.Throwable)exception).Handle);
				__args[1] = new JniArgumentValue(native_placementId);
				_members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_placementId);
				// Keeps the exception wrapper reachable until the Java call returns, so its handle
				// cannot be collected while Java is still using it.
				GC.KeepAlive(exception);
			}
		}

		static Delegate GetOnFinishedHandler()
		{
			if (cb_onFinished == null)
				cb_onFinished = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnFinished));
			return cb_onFinished;
		}

		static void n_OnFinished(IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AdEventListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnFinished();
		}

		[Register("onFinished", "()V", "GetOnFinishedHandler")]
		protected virtual unsafe void OnFinished()
		{
			const string __id = "onFinished.()V";
			// onFinished takes no arguments, so a null argument pointer is passed.
			_members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
		}

		static Delegate GetOnNext_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler()
		{
			if (cb_onNext_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_onNext_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLLL_V(n_OnNext_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_));
			return cb_onNext_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_OnNext_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_s, IntPtr native_value, IntPtr native_id)
		{
			// The three strings keep the order of the Java signature: s, value, id.
			var __this = global::Java.Lang.Object.GetObject<AdEventListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var s = JNIEnv.GetString(native_s, JniHandleOwnership.DoNotTransfer);
			var value = JNIEnv.GetString(native_value, JniHandleOwnership.DoNotTransfer);
			var id = JNIEnv.GetString(native_id, JniHandleOwnership.DoNotTransfer);
			__this.OnNext(s, value, id);
		}

		[Register("onNext", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetOnNext_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void OnNext(string s, string value, string id)
		{
			const string __id = "onNext.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
			IntPtr native_s = JNIEnv.NewString(s);
			IntPtr native_value = JNIEnv.NewString(value);
			// All three local references are released in the finally block, even if the Java call
			// throws.
			IntPtr native_id = JNIEnv.NewString(id);
			try
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue[3];
				__args[0] = new JniArgumentValue(native_s);
				__args[1] = new JniArgumentValue(native_value);
				__args[2] = new JniArgumentValue(native_id);
				// The call uses virtual dispatch, so an override in a Java subclass runs instead
				// of the base Java method.
				_members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_s);
				JNIEnv.DeleteLocalRef(native_value);
				JNIEnv.DeleteLocalRef(native_id);
			}
		}
	}
}
