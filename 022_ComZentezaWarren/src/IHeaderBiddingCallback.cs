/*
 * Declares the Java HeaderBiddingCallback, which .NET code can implement. Both of its methods take
 * two Java strings and return nothing, and the interface sets no order between them.
 */
using Android.Runtime;
using System;
using Com.Zenteza.Warren;
using Com.Zenteza.Warren.Error;
using Android.Util;
using Android.OS;
using Com.Zenteza.Warren.Persistence;
using Com.Zenteza.Warren.Tasks;
using Com.Zenteza.Warren.Utility;
using Com.Zenteza.Warren.UI.View;
using Com.Zenteza.Warren.UI;
using Com.Zenteza.Warren.Analytics;
using Com.Zenteza.Warren.Network;
using GoogleGson;
using Android.Content;
using Android.Support.V4.App;
using Com.Zenteza.Warren.UI.State;
using Com.Zenteza.Warren.AdAssets;
using Android.Views;
using Com.Zenteza.Warren.Network.Converters;
using Java.Lang;
using Square.OkHttp3;
namespace Com.Zenteza.Warren {
	[Register ("com/zenteza/warren/HeaderBiddingCallback", "", "Com.Zenteza.Warren.IHeaderBiddingCallbackInvoker")]
	public interface IHeaderBiddingCallback : IJavaObject {
		
		/// <summary>
		/// The signature (Ljava/lang/String;Ljava/lang/String;)V takes two strings and returns
		/// void. The names p0 and p1 carry no meaning, so arguments must be matched by position.
		/// </summary>
		[Register ("adAvailableForBidToken", "(Ljava/lang/String;Ljava/lang/String;)V", "GetAdAvailableForBidToken_Ljava_lang_String_Ljava_lang_String_Handler:Com.Zenteza.Warren.IHeaderBiddingCallbackInvoker, lorlabex")]
		void AdAvailableForBidToken (string p0, string p1);
		
		/// <summary>
		/// This has the same two-string, void shape as AdAvailableForBidToken; only the Java method
		/// name tells the two apart.
		/// </summary>
		[Register ("onBidTokenAvailable", "(Ljava/lang/String;Ljava/lang/String;)V", "GetOnBidTokenAvailable_Ljava_lang_String_Ljava_lang_String_Handler:Com.Zenteza.Warren.IHeaderBiddingCallbackInvoker, lorlabex")]
		void OnBidTokenAvailable (string p0, string p1);
		
	}
}
