/*
 * Declares the Java waterfall and waterfall-entry interfaces. A waterfall can be copied, iterated
 * through a Java Iterable, and filled either from a bid or from a ready entry. An entry exposes
 * its bid, a CPM value in cents as a double, and a name. The Register attributes tie each member
 * to a Java name and signature and to the invoker that wraps Java objects.
 */
using System;

using Android.Runtime;

namespace Com.Facebook.Biddingkit.Waterfall
{
	[Register ("com/facebook/biddingkit/waterfall/Waterfall", "", "Com.Facebook.Biddingkit.Waterfall.IWaterfallInvoker")]
	public interface IWaterfall : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		[Register ("createWaterfallCopy", "()Lcom/facebook/biddingkit/waterfall/Waterfall;", "GetCreateWaterfallCopyHandler:Com.Facebook.Biddingkit.Waterfall.IWaterfallInvoker, cylazo")]
		IWaterfall CreateWaterfallCopy ();

		/// <summary>
		/// Entries returns a Java Iterable rather than a .NET sequence, so callers walk it through
		/// the Java iterator API.
		/// </summary>
		[Register ("entries", "()Ljava/lang/Iterable;", "GetEntriesHandler:Com.Facebook.Biddingkit.Waterfall.IWaterfallInvoker, cylazo")]
		global::Java.Lang.IIterable Entries ();

		/// <summary>
		/// The two Insert overloads share the Java name insert and differ only in the parameter
		/// type within their signatures.
		/// </summary>
		[Register ("insert", "(Lcom/facebook/biddingkit/gen/Bid;)V", "GetInsert_Lcom_facebook_biddingkit_gen_Bid_Handler:Com.Facebook.Biddingkit.Waterfall.IWaterfallInvoker, cylazo")]
		void Insert (global::Com.Facebook.Biddingkit.Gen.IBid p0);

		[Register ("insert", "(Lcom/facebook/biddingkit/waterfall/WaterfallEntry;)V", "GetInsert_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_Handler:Com.Facebook.Biddingkit.Waterfall.IWaterfallInvoker, cylazo")]
		void Insert (IWaterfallEntry p0);
	}

	[Register ("com/facebook/biddingkit/waterfall/WaterfallEntry", "", "Com.Facebook.Biddingkit.Waterfall.IWaterfallEntryInvoker")]
	public interface IWaterfallEntry : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		global::Com.Facebook.Biddingkit.Gen.IBid Bid {
			[Register ("getBid", "()Lcom/facebook/biddingkit/gen/Bid;", "GetGetBidHandler:Com.Facebook.Biddingkit.Waterfall.IWaterfallEntryInvoker, cylazo")]
			get;
		}

		double CPMCents {
			[Register ("getCPMCents", "()D", "GetGetCPMCentsHandler:Com.Facebook.Biddingkit.Waterfall.IWaterfallEntryInvoker, cylazo")]
			get;
		}

		string EntryName {
			[Register ("getEntryName", "()Ljava/lang/String;", "GetGetEntryNameHandler:Com.Facebook.Biddingkit.Waterfall.IWaterfallEntryInvoker, cylazo")]
			get;
		}
	}
}
