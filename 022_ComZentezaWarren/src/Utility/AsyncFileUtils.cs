/*
 * Exposes a Java static method that takes a file and a callback and returns an operation object
 * with a cancel method, along with managed wrappers for that operation and for the callback
 * interface. IsFileExistAsync passes both handles to Java and wraps the returned reference as
 * ExistenceOperation. Cancel on the operation forwards to Java, and Java calls back through
 * n_Cancel, so a managed subclass can override it. IFileExistCallback has a single status method
 * taking a boolean. Its invoker lets a Java-only implementation be called from managed code, and
 * n_Status_Z lets Java call a managed implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Utility
{

	/// <java-name>
	/// com/zenteza/warren/utility/AsyncFileUtils
	/// </java-name>
	[global::Android.Runtime.Register("com/zenteza/warren/utility/AsyncFileUtils", DoNotGenerateAcw = true)]
	public class AsyncFileUtils : global::Java.Lang.Object
	{
		/// <summary>
		/// The static table for this Java class; the constructor and the static IsFileExistAsync
		/// both resolve through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers("com/zenteza/warren/utility/AsyncFileUtils", typeof(AsyncFileUtils));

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

		protected AsyncFileUtils(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register(".ctor", "()V", "")]
		public unsafe AsyncFileUtils() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An existing handle means a Java object is already bound, so no new one is created.
			if (Handle != IntPtr.Zero)
				return;

			JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
			SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance("()V", this, null);
		}

		/// <java-name>
		/// isFileExistAsync
		/// </java-name>
		[global::Android.Runtime.Register("isFileExistAsync", "(Ljava/io/File;Lcom/zenteza/warren/utility/AsyncFileUtils$FileExistCallback;)Lco" +
"m/zenteza/warren/utility/AsyncFileUtils$ExistenceOperation;", "")]
		public static unsafe global::Com.Zenteza.Warren.Utility.AsyncFileUtils.ExistenceOperation IsFileExistAsync(global::Java.IO.File file, global::Com.Zenteza.Warren.Utility.AsyncFileUtils.IFileExistCallback callback)
		{
			try
			{
				// Two slots, in the order the Java signature declares: file first, then callback.
				// Either may be null and is then passed as a Java null.
				JniArgumentValue* args = stackalloc JniArgumentValue[2];
				args[0] = new JniArgumentValue(file == null ? IntPtr.Zero : ((global::Java.Lang.Object)file).Handle);
				args[1] = new JniArgumentValue(callback == null ? IntPtr.Zero : ((global::Java.Lang.Object)callback).Handle);
				JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("isFileExistAsync.(Ljava/io/File;Lcom/zenteza/warren/utility/AsyncFileUtils$FileExistCallback;)Lcom/zenteza/warren/utility/AsyncFileUtils$ExistenceOperation;", args);
				// The result is adopted with TransferLocalRef. ExistenceOperation has no public
				// constructor, so managed code obtains instances from results like this one.
				return global::Java.Lang.Object.GetObject<ExistenceOperation>(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
			finally
			{
				// Both arguments stay reachable until the static call returns, because args holds
				// only their raw handles.
				GC.KeepAlive(file);
				GC.KeepAlive(callback);
			}
		}

		/// <java-name>
		/// com/zenteza/warren/utility/AsyncFileUtils$ExistenceOperation
		/// </java-name>
		[global::Android.Runtime.Register("com/zenteza/warren/utility/AsyncFileUtils$ExistenceOperation", DoNotGenerateAcw = true)]
		public class ExistenceOperation : global::Java.Lang.Object
		{
			/// <summary>
			/// A separate peer table for the nested Java class, so cancel resolves against it
			/// rather than against the outer class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers("com/zenteza/warren/utility/AsyncFileUtils$ExistenceOperation", typeof(ExistenceOperation));

			static Delegate cb_cancel;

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

			protected ExistenceOperation(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			/// <summary>
			/// Builds the Java-to-managed delegate for cancel on the first request and caches it in
			/// cb_cancel.
			/// </summary>
			static Delegate GetCancelHandler()
			{
				if (cb_cancel == null)
					cb_cancel = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_Cancel));
				return cb_cancel;
			}

			/// <summary>
			/// Java calls this when cancel is invoked on an object whose managed peer overrides
			/// Cancel; the reference is borrowed, not owned.
			/// </summary>
			static void n_Cancel(IntPtr jnienv, IntPtr native__this)
			{
				global::Java.Lang.Object.GetObject<ExistenceOperation>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Cancel();
			}

			[global::Android.Runtime.Register("cancel", "()V", "GetCancelHandler")]
			public virtual unsafe void Cancel()
			{
				// Forwards to the Java cancel method with no arguments.
				_members.InstanceMethods.InvokeVirtualVoidMethod("cancel.()V", this, null);
			}
		}

		/// <java-name>
		/// com/zenteza/warren/utility/AsyncFileUtils$FileExistCallback
		/// </java-name>
		[global::Android.Runtime.Register("com/zenteza/warren/utility/AsyncFileUtils$FileExistCallback", "", "Com.Zenteza.Warren.Utility.AsyncFileUtils/IFileExistCallbackInvoker")]
		public interface IFileExistCallback : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
		{

			/// <summary>
			/// p0 carries the single boolean argument of the Java status(Z)V method.
			/// </summary>
			[global::Android.Runtime.Register("status", "(Z)V", "GetStatus_ZHandler:Com.Zenteza.Warren.Utility.AsyncFileUtils/IFileExistCallbackInvoker, lorlabex")]
			void Status(bool p0);
		}

		/// <summary>
		/// Wraps a Java object that implements the callback but has no managed class, so it can be
		/// passed around as IFileExistCallback.
		/// </summary>
		[global::Android.Runtime.Register("com/zenteza/warren/utility/AsyncFileUtils$FileExistCallback", DoNotGenerateAcw = true)]
		internal class IFileExistCallbackInvoker : global::Java.Lang.Object, IFileExistCallback
		{
			static readonly JniPeerMembers _members = new XAPeerMembers("com/zenteza/warren/utility/AsyncFileUtils$FileExistCallback", typeof(IFileExistCallbackInvoker));

			static Delegate cb_status_Z;

			/// <summary>
			/// These are per-instance: a global reference to the concrete Java class, and the
			/// status method ID resolved lazily from it.
			/// </summary>
			IntPtr class_ref;
			IntPtr id_status_Z;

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
				get { return class_ref; }
			}

			protected override Type ThresholdType
			{
				get { return _members.ManagedPeerType; }
			}

			public static IFileExistCallback GetObject(IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IFileExistCallback>(handle, transfer);
			}

			/// <summary>
			/// Called before the base constructor, so a handle whose object does not implement the
			/// callback interface throws InvalidCastException instead of being wrapped.
			/// </summary>
			static IntPtr Validate(IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
					throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance(handle), "com.zenteza.warren.utility.AsyncFileUtils.FileExistCallback"));
				return handle;
			}

			/// <summary>
			/// Frees the global class reference first and zeroes it, so a repeated Dispose does not
			/// delete it twice.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef(class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose(disposing);
			}

			public IFileExistCallbackInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
			{
				// The local class reference from GetObjectClass is promoted to a global one that
				// lives as long as this invoker, then deleted.
				IntPtr localRef = JNIEnv.GetObjectClass(Handle);
				class_ref = JNIEnv.NewGlobalRef(localRef);
				JNIEnv.DeleteLocalRef(localRef);
			}

			static Delegate GetStatus_ZHandler()
			{
				if (cb_status_Z == null)
					cb_status_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_Status_Z));
				return cb_status_Z;
			}

			/// <summary>
			/// Java passes the boolean straight through to the managed implementation, whose
			/// reference is borrowed and not owned.
			/// </summary>
			static void n_Status_Z(IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Java.Lang.Object.GetObject<IFileExistCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Status(p0);
			}

			public unsafe void Status(bool p0)
			{
				// Resolves the method ID once against the concrete class. The boolean then goes as
				// the only element of a stack JValue array.
				if (id_status_Z == IntPtr.Zero)
					id_status_Z = JNIEnv.GetMethodID(class_ref, "status", "(Z)V");
				JValue* args = stackalloc JValue[1];
				args[0] = new JValue(p0);
				JNIEnv.CallVoidMethod(Handle, id_status_Z, args);
			}
		}
	}
}
