/*
 * Wraps a Java class that has a public no-argument constructor and one no-argument void method, A,
 * which forwards to the Java method a. A static n_A callback, named in the Register attribute,
 * lets a managed subclass override A and answer calls made from Java. It uses the same two-step
 * construction as the other peers.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telrania.Sdk.Mediation
{
	[Register ("com/telrania/sdk/mediation/MockAuctionClient", DoNotGenerateAcw = true)]
	public class MockAuctionClient : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/telrania/sdk/mediation/MockAuctionClient", typeof (MockAuctionClient));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		protected MockAuctionClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe MockAuctionClient () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the handle is already set, a Java object is already attached, so constructing
			// another would leave two Java objects for one peer.
			if (Handle != IntPtr.Zero)
				return;

			SetHandle (
					_members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null).Handle,
					JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// The callback delegate is built on first request and then reused.
		/// </summary>
		static Delegate cb_a;
#pragma warning disable 0169
		static Delegate GetAHandler ()
		{
			if (cb_a == null)
				cb_a = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_A);
			return cb_a;
		}

		/// <summary>
		/// Looks up the managed peer without taking ownership of native__this, then calls A, so any
		/// managed override runs.
		/// </summary>
		static void n_A (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.MockAuctionClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.A ();
		}
#pragma warning restore 0169

		[Register ("a", "()V", "GetAHandler")]
		public virtual unsafe void A ()
		{
			// The id pairs the Java name a with signature ()V, so the call passes no arguments and
			// returns nothing.
			const string __id = "a.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

	}
}
