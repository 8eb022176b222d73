/*
 * Wraps a Java object that implements the listener interface so managed code can call it, and
 * supplies the native callback through which Java reaches a managed implementation. The
 * constructor checks the handle's class, then holds the object's runtime class with a global
 * reference that Dispose releases. Outgoing calls look up the Java method ID lazily against that
 * class and pass the waterfall's handle, or a zero handle for null.
 */
using System;

using Android.Runtime;

namespace Com.Facebook.Biddingkit.Auction
{
	[Register ("com/facebook/biddingkit/auction/AuctionListener", DoNotGenerateAcw=true)]
	internal class IAuctionListenerInvoker : Java.Lang.Object, IAuctionListener
	{
		static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/auction/AuctionListener", typeof (IAuctionListenerInvoker));

		IntPtr class_ref;

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static IAuctionListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<IAuctionListener>(handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects a handle whose Java object does not implement the listener interface, so a
			// bad conversion fails here with the actual Java class name in the message.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format (
					"Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle),
						"com.facebook.biddingkit.auction.AuctionListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IAuctionListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that is only valid in the current native
			// frame, so it is promoted to a global reference kept for the invoker's lifetime and
			// the local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onAuctionCompleted_Lcom_facebook_biddingkit_waterfall_Waterfall_;
#pragma warning disable 0169
		static Delegate GetOnAuctionCompleted_Lcom_facebook_biddingkit_waterfall_Waterfall_Handler ()
		{
			// The marshalling delegate is created on first request and then reused from the static
			// field.
			if (cb_onAuctionCompleted_Lcom_facebook_biddingkit_waterfall_Waterfall_ == null)
				cb_onAuctionCompleted_Lcom_facebook_biddingkit_waterfall_Waterfall_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnAuctionCompleted_Lcom_facebook_biddingkit_waterfall_Waterfall_);
			return cb_onAuctionCompleted_Lcom_facebook_biddingkit_waterfall_Waterfall_;
		}

		static void n_OnAuctionCompleted_Lcom_facebook_biddingkit_waterfall_Waterfall_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Both handles are wrapped without taking ownership, since Java still owns the
			// references it passed in; the call then goes to whatever managed object implements
			// the listener.
			IAuctionListener __this = global::Java.Lang.Object.GetObject<IAuctionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Facebook.Biddingkit.Waterfall.IWaterfall p0 = global::Java.Lang.Object.GetObject<Com.Facebook.Biddingkit.Waterfall.IWaterfall> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnAuctionCompleted (p0);
		}
#pragma warning restore 0169

		IntPtr id_onAuctionCompleted_Lcom_facebook_biddingkit_waterfall_Waterfall_;
		public unsafe void OnAuctionCompleted (Com.Facebook.Biddingkit.Waterfall.IWaterfall p0)
		{
			// The method ID is resolved on the first call and cached; it stays valid as long as
			// class_ref, which is released only in Dispose.
			if (id_onAuctionCompleted_Lcom_facebook_biddingkit_waterfall_Waterfall_ == IntPtr.Zero)
				id_onAuctionCompleted_Lcom_facebook_biddingkit_waterfall_Waterfall_ = JNIEnv.GetMethodID (class_ref, "onAuctionCompleted", "(Lcom/facebook/biddingkit/waterfall/Waterfall;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onAuctionCompleted_Lcom_facebook_biddingkit_waterfall_Waterfall_, __args);
		}
	}
}
