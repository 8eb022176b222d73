/*
 * Declares three Java bidding interfaces for managed code: a bidder exposing its name, an extended
 * bidder that also builds a JSON payload from a string and receives winner notifications, and a
 * notifier that receives winner notifications. Each Register attribute maps a member to its Java
 * name and signature and names the invoker type that wraps Java implementations.
 */
using System;

using Android.Runtime;

namespace Com.Facebook.Biddingkit.Bidders
{
	[Register ("com/facebook/biddingkit/bidders/Bidder", "", "Com.Facebook.Biddingkit.Bidders.IBidderInvoker")]
	public interface IBidder : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		string BidderName {
			[Register ("getBidderName", "()Ljava/lang/String;", "GetGetBidderNameHandler:Com.Facebook.Biddingkit.Bidders.IBidderInvoker, cylazo")]
			get;
		}
	}

	/// <summary>
	/// Extends IBidder, so any implementation must also supply BidderName; the Java signature shows
	/// GetPayload returns an org.json JSONObject.
	/// </summary>
	[Register ("com/facebook/biddingkit/bidders/InternalAuctionBidderWithNotifier", "", "Com.Facebook.Biddingkit.Bidders.IInternalAuctionBidderWithNotifierInvoker")]
	public interface IInternalAuctionBidderWithNotifier : IBidder, IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		[Register ("getPayload", "(Ljava/lang/String;)Lorg/json/JSONObject;", "GetGetPayload_Ljava_lang_String_Handler:Com.Facebook.Biddingkit.Bidders.IInternalAuctionBidderWithNotifierInvoker, cylazo")]
		global::Org.Json.JSONObject GetPayload (string p0);

		[Register ("notifyDisplayWinner", "(Ljava/lang/String;Lcom/facebook/biddingkit/waterfall/WaterfallEntry;Ljava/lang/String;)V", "GetNotifyDisplayWinner_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_Ljava_lang_String_Handler:Com.Facebook.Biddingkit.Bidders.IInternalAuctionBidderWithNotifierInvoker, cylazo")]
		void NotifyDisplayWinner (string p0, global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry p1, string p2);
	}

	[Register ("com/facebook/biddingkit/bidders/Notifier", "", "Com.Facebook.Biddingkit.Bidders.INotifierInvoker")]
	public interface INotifier : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// Shares the Java method name notifyDisplayWinner with the extended bidder but takes two
		/// parameters instead of three, so only the signature strings keep the two apart.
		/// </summary>
		[Register ("notifyDisplayWinner", "(Ljava/lang/String;Lcom/facebook/biddingkit/waterfall/WaterfallEntry;)V", "GetNotifyDisplayWinner_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_Handler:Com.Facebook.Biddingkit.Bidders.INotifierInvoker, cylazo")]
		void NotifyDisplayWinner (string p0, global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry p1);
	}
}
