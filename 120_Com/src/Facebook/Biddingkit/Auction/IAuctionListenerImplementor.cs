/*
 * Adapts a C# event handler to the Java listener callback. The constructor creates the matching
 * Java peer. When Java calls OnAuctionCompleted, the waterfall is wrapped in AuctionEventArgs and
 * Handler is raised with the sender captured at construction, while __IsEmpty reports whether any
 * handler is still attached.
 */
using System;
using Android.Runtime;

namespace Com.Facebook.Biddingkit.Auction
{
	public class AuctionEventArgs: EventArgs
	{
		public AuctionEventArgs (Com.Facebook.Biddingkit.Waterfall.IWaterfall p0)
		{
			this.p0 = p0;
		}

		Com.Facebook.Biddingkit.Waterfall.IWaterfall p0;
		public Com.Facebook.Biddingkit.Waterfall.IWaterfall P0 {
			get { return p0; }
		}
	}

	[Register ("mono/com/facebook/biddingkit/auction/AuctionListenerImplementor")]
	internal sealed class IAuctionListenerImplementor : Java.Lang.Object, IAuctionListener
	{
		object sender;

		public IAuctionListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/facebook/biddingkit/auction/AuctionListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}

		#pragma warning disable 0649
		public EventHandler<AuctionEventArgs> Handler;
		#pragma warning restore 0649

		public void OnAuctionCompleted (Com.Facebook.Biddingkit.Waterfall.IWaterfall p0)
		{
			// Reading Handler into a local first keeps a concurrent unsubscribe from nulling it
			// between the check and the call.
			var __h = Handler;
			if (__h != null)
				__h (sender, new AuctionEventArgs (p0));
		}

		internal static bool __IsEmpty (IAuctionListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
