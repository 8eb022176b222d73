/*
 * Wraps a Java auction-result object so managed code can read its bids, latency and notification
 * data through JNI. Each property getter calls the matching Java getter through the shared
 * `_members` cache. It then turns the returned local reference into a managed list or string, or
 * returns the primitive long as is. Each getter also has a lazily built handler delegate and an
 * `n_` callback for the opposite direction. When Java calls the getter on a managed subclass, the
 * callback finds the managed peer and marshals its property value back. The public constructor
 * builds a new Java object from managed arguments, while the protected handle constructor wraps an
 * existing one.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Facebook.Biddingkit.Remote {
	[global::Android.Runtime.Register ("com/facebook/biddingkit/remote/RemoteAuctionResult", DoNotGenerateAcw=true)]
	public partial class RemoteAuctionResult : global::Java.Lang.Object {
		/// <summary>
		/// Every invoke in this class looks up Java method IDs here by name plus signature string,
		/// so each `__id` and constructor signature must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/remote/RemoteAuctionResult", typeof (RemoteAuctionResult));
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// These two overrides report this wrapper's Java class and managed type to the runtime's
		/// peer machinery.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists; `transfer` says whether
		/// this wrapper takes over that reference.
		/// </summary>
		protected RemoteAuctionResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static Delegate cb_getBids;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is built on first request and then reused; the `Register` attribute on
		/// `Bids` names this method as its source.
		/// </summary>
		static Delegate GetGetBidsHandler ()
		{
			if (cb_getBids == null)
				cb_getBids = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBids);
			return cb_getBids;
		}

		static IntPtr n_GetBids (IntPtr jnienv, IntPtr native__this)
		{
			// `DoNotTransfer` is used because the incoming `this` reference belongs to the JNI
			// caller; the managed list is returned to Java as a new local reference.
			return JavaList<global::Com.Facebook.Biddingkit.Remote.RemoteBid>.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Remote.RemoteAuctionResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Bids);
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Get all the bids in the auction.</para>
		/// </summary>
		/// <java-name>getBids</java-name>
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Facebook.Biddingkit.Remote.RemoteBid> Bids {
			[global::Android.Runtime.Register ("getBids", "()Ljava/util/List;", "GetGetBidsHandler")]
			get {
				const string __id = "getBids.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// `TransferLocalRef` hands the local reference from `__rm` to the returned list
				// wrapper, so nothing here needs to delete it.
				return JavaList<global::Com.Facebook.Biddingkit.Remote.RemoteBid>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getLatency;
#pragma warning disable 0169
		static Delegate GetGetLatencyHandler ()
		{
			if (cb_getLatency == null)
				cb_getLatency = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetLatency);
			return cb_getLatency;
		}

		static long n_GetLatency (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Remote.RemoteAuctionResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Latency;
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Get latency value.</para>
		/// </summary>
		/// <java-name>getLatency</java-name>
		public virtual unsafe long Latency {
			[global::Android.Runtime.Register ("getLatency", "()J", "GetGetLatencyHandler")]
			get {
				const string __id = "getLatency.()J";
				// The signature `()J` is a Java long, which maps directly to a 64-bit C# long with
				// no conversion.
				return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
			}
		}

		static Delegate cb_getNotificationData;
#pragma warning disable 0169
		static Delegate GetGetNotificationDataHandler ()
		{
			if (cb_getNotificationData == null)
				cb_getNotificationData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetNotificationData);
			return cb_getNotificationData;
		}

		static IntPtr n_GetNotificationData (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Remote.RemoteAuctionResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).NotificationData);
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Get all the winning bidder notification data.</para>
		/// </summary>
		/// <java-name>getNotificationData</java-name>
		public virtual unsafe string? NotificationData {
			[global::Android.Runtime.Register ("getNotificationData", "()Ljava/lang/String;", "GetGetNotificationDataHandler")]
			get {
				const string __id = "getNotificationData.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The Java string is copied into a managed string and its local reference is
				// released; a null Java result comes back as null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath constructor reference path: /api/package[@name='com.facebook.biddingkit.remote']/class[@name='RemoteAuctionResult']/constructor[@name='RemoteAuctionResult' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.List'] and parameter[3][@type='long']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/util/List;J)V", "")]
		public unsafe RemoteAuctionResult (string? p0, global::System.Collections.Generic.IList<global::Com.Facebook.Biddingkit.Remote.RemoteBid>? p1, long p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already bound to this instance, so creating
			// a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// Both reference arguments become JNI local references here and are deleted in the
			// finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JavaList<global::Com.Facebook.Biddingkit.Remote.RemoteBid>.ToLocalJniHandle (p1);
			try {
				// The argument order must match the signature: String, List, then long.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				// For this exact type, `StartCreateInstance` creates and constructs the Java
				// object in one step. For a managed subclass it only allocates the object, and
				// `FinishCreateInstance` runs the Java constructor after `SetHandle` has bound the
				// peer.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/util/List;J)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/util/List;J)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				// Keeps `p1` reachable until the call that used the list built from it has
				// finished.
				global::System.GC.KeepAlive (p1);
			}
		}


	}
}
