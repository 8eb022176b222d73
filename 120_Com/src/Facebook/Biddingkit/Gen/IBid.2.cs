/*
 * Declares the Java bid interface as seen from C#: read-only access to the bidder's name, a
 * payload string and a price as a double, each tied by Register to its Java getter.
 */
using System;

using Android.Runtime;

namespace Com.Facebook.Biddingkit.Gen
{
	[Register ("com/facebook/biddingkit/gen/Bid", "", "Com.Facebook.Biddingkit.Gen.IBidInvoker")]
	public interface IBid : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		string BidderName {
			[Register ("getBidderName", "()Ljava/lang/String;", "GetGetBidderNameHandler:Com.Facebook.Biddingkit.Gen.IBidInvoker, cylazo")]
			get;
		}

		string Payload {
			[Register ("getPayload", "()Ljava/lang/String;", "GetGetPayloadHandler:Com.Facebook.Biddingkit.Gen.IBidInvoker, cylazo")]
			get;
		}

		double Price {
			[Register ("getPrice", "()D", "GetGetPriceHandler:Com.Facebook.Biddingkit.Gen.IBidInvoker, cylazo")]
			get;
		}
	}
}
