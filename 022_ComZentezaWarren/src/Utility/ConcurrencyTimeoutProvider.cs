/*
 * Wraps a Java class that implements the timeout-provider interface and exposes its getTimeout
 * result as the read-only long property Timeout. Reading Timeout from managed code calls the Java
 * getter. When Java calls getTimeout on a managed subclass, it arrives at n_GetTimeout, which
 * reads the same virtual property, so a managed override of Timeout serves both directions.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Utility
{

	/// <java-name>
	/// com/zenteza/warren/utility/ConcurrencyTimeoutProvider
	/// </java-name>
	[global::Android.Runtime.Register("com/zenteza/warren/utility/ConcurrencyTimeoutProvider", DoNotGenerateAcw = true)]
	public class ConcurrencyTimeoutProvider : global::Java.Lang.Object, global::Com.Zenteza.Warren.Utility.ITimeoutProvider
	{
		/// <summary>
		/// The peer table for this Java class; Timeout is resolved through it by the
		/// "getTimeout.()J" key.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers("com/zenteza/warren/utility/ConcurrencyTimeoutProvider", typeof(ConcurrencyTimeoutProvider));

		static Delegate cb_getTimeout;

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

		protected ConcurrencyTimeoutProvider(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register(".ctor", "()V", "")]
		public unsafe ConcurrencyTimeoutProvider() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
			SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance("()V", this, null);
		}

		/// <summary>
		/// Creates the delegate for Java's getTimeout calls on the first request and keeps it in
		/// cb_getTimeout.
		/// </summary>
		static Delegate GetGetTimeoutHandler()
		{
			if (cb_getTimeout == null)
				cb_getTimeout = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_J(n_GetTimeout));
			return cb_getTimeout;
		}

		/// <summary>
		/// The long returned here goes back to Java unchanged as the jlong result.
		/// </summary>
		static long n_GetTimeout(IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<ConcurrencyTimeoutProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Timeout;
		}

		public virtual unsafe long Timeout
		{
			// The registration sits on the getter because Java sees a getTimeout method, not a
			// property.
			[global::Android.Runtime.Register("getTimeout", "()J", "GetGetTimeoutHandler")]
			get { return _members.InstanceMethods.InvokeVirtualInt64Method("getTimeout.()J", this, null); }
		}
	}
}
