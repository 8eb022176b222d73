/*
 * Declares the Java network API, in which every method returns an ICall. The caller then runs that
 * call through ICall.Execute or ICall.Enqueue. Most methods take two strings and a Gson JsonObject
 * body. Config takes one string and a JsonObject, PingTPAT takes two strings only, and ReportNew
 * takes a string map instead of a JsonObject.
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
namespace Com.Zenteza.Warren.Network {
	[Register ("com/zenteza/warren/network/ZentezaApi", "", "Com.Zenteza.Warren.Network.IZentezaApiInvoker")]
	public interface IZentezaApi : IJavaObject {
		
		/// <summary>
		/// Takes two strings followed by a JsonObject and returns the call unrun.
		/// </summary>
		[Register ("ads", "(Ljava/lang/String;Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;", "GetAds_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler:Com.Zenteza.Warren.Network.IZentezaApiInvoker, lorlabex")]
		global::Com.Zenteza.Warren.Network.ICall Ads (string p0, string p1, JsonObject p2);
		
		/// <summary>
		/// Has one string instead of two before the JsonObject, unlike the other body-carrying
		/// methods.
		/// </summary>
		[Register ("config", "(Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;", "GetConfig_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler:Com.Zenteza.Warren.Network.IZentezaApiInvoker, lorlabex")]
		global::Com.Zenteza.Warren.Network.ICall Config (string p0, JsonObject p1);
		
		/// <summary>
		/// This is the only method in this interface with neither a JSON body nor a map.
		/// </summary>
		[Register ("pingTPAT", "(Ljava/lang/String;Ljava/lang/String;)Lcom/zenteza/warren/network/Call;", "GetPingTPAT_Ljava_lang_String_Ljava_lang_String_Handler:Com.Zenteza.Warren.Network.IZentezaApiInvoker, lorlabex")]
		global::Com.Zenteza.Warren.Network.ICall PingTPAT (string p0, string p1);
		
		[Register ("reportAd", "(Ljava/lang/String;Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;", "GetReportAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler:Com.Zenteza.Warren.Network.IZentezaApiInvoker, lorlabex")]
		global::Com.Zenteza.Warren.Network.ICall ReportAd (string p0, string p1, JsonObject p2);
		
		/// <summary>
		/// The Java java.util.Map appears here as IDictionary&lt;string, string&gt;, so every key
		/// and value must be a string.
		/// </summary>
		[Register ("reportNew", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Lcom/zenteza/warren/network/Call;", "GetReportNew_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler:Com.Zenteza.Warren.Network.IZentezaApiInvoker, lorlabex")]
		global::Com.Zenteza.Warren.Network.ICall ReportNew (string p0, string p1, global::System.Collections.Generic.IDictionary<string, string> p2);
		
		/// <summary>
		/// Shares the Java name ri with IAdAnalytics.Ri, but adds two leading strings and returns
		/// an ICall instead of void.
		/// </summary>
		[Register ("ri", "(Ljava/lang/String;Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;", "GetRi_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler:Com.Zenteza.Warren.Network.IZentezaApiInvoker, lorlabex")]
		global::Com.Zenteza.Warren.Network.ICall Ri (string p0, string p1, JsonObject p2);
		
		/// <summary>
		/// Has the same two-string and JsonObject shape as ReportAd and WillPlayAd.
		/// </summary>
		[Register ("sendLog", "(Ljava/lang/String;Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;", "GetSendLog_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler:Com.Zenteza.Warren.Network.IZentezaApiInvoker, lorlabex")]
		global::Com.Zenteza.Warren.Network.ICall SendLog (string p0, string p1, JsonObject p2);
		
		/// <summary>
		/// Has the same signature shape as Ads; only the Java method name separates them.
		/// </summary>
		[Register ("willPlayAd", "(Ljava/lang/String;Ljava/lang/String;Lcom/google/gson/JsonObject;)Lcom/zenteza/warren/network/Call;", "GetWillPlayAd_Ljava_lang_String_Ljava_lang_String_Lcom_google_gson_JsonObject_Handler:Com.Zenteza.Warren.Network.IZentezaApiInvoker, lorlabex")]
		global::Com.Zenteza.Warren.Network.ICall WillPlayAd (string p0, string p1, JsonObject p2);
		
	}
}
