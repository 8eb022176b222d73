/*
 * Exposes the Java analytics type AdAnalytics to .NET. Each member's Register attribute carries
 * the Java method name and its JNI signature, which the Android runtime uses to route calls
 * between the two sides.
 */
using Android.Runtime;
using System;
using Com.Zenteza.Warren;
using Com.Zenteza.Warren.Error;
using Android.Util;
using Android.OS;
using Com.Zenteza.Warren.Analytics;
using Com.Zenteza.Warren.Persistence;
using Com.Zenteza.Warren.Tasks;
using Com.Zenteza.Warren.Utility;
using Com.Zenteza.Warren.UI.View;
using Com.Zenteza.Warren.UI;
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
namespace Com.Zenteza.Warren.Analytics {
	[Register ("com/zenteza/warren/analytics/AdAnalytics", "", "Com.Zenteza.Warren.Analytics.IAdAnalyticsInvoker")]
	public interface IAdAnalytics : IJavaObject {
		
		/// <summary>
		/// The signature ([Ljava/lang/String;)[Ljava/lang/String; means a Java String array goes in
		/// and a String array comes out. The contract does not say whether the returned array is
		/// the one passed in.
		/// </summary>
		[Register ("ping", "([Ljava/lang/String;)[Ljava/lang/String;", "GetPing_arrayLjava_lang_String_Handler:Com.Zenteza.Warren.Analytics.IAdAnalyticsInvoker, lorlabex")]
		string[] Ping (string[] p0);
		
		/// <summary>
		/// Takes a Gson JsonObject, the same Java type that several IZentezaApi calls take.
		/// </summary>
		[Register ("ri", "(Lcom/google/gson/JsonObject;)V", "GetRi_Lcom_google_gson_JsonObject_Handler:Com.Zenteza.Warren.Analytics.IAdAnalyticsInvoker, lorlabex")]
		void Ri (JsonObject p0);
		
	}
}
