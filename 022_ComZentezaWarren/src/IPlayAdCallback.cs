/*
 * Declares the Java PlayAdCallback, which reports ad playback events to .NET. Each event method
 * takes a string first, and OnError adds a ZentezaException. An older OnAdEnd overload with two
 * extra booleans is kept but marked obsolete. An implementer must still supply every member,
 * including the obsolete one, because these interface members have no default bodies.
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
	[Register ("com/zenteza/warren/PlayAdCallback", "", "Com.Zenteza.Warren.IPlayAdCallbackInvoker")]
	public interface IPlayAdCallback : IJavaObject {
		
		[Register ("onAdClick", "(Ljava/lang/String;)V", "GetOnAdClick_Ljava_lang_String_Handler:Com.Zenteza.Warren.IPlayAdCallbackInvoker, lorlabex")]
		void OnAdClick (string p0);
		
		/// <summary>
		/// This overload shares the Java name onAdEnd with the deprecated form below. The Register
		/// signature decides which Java method each one maps to.
		/// </summary>
		[Register ("onAdEnd", "(Ljava/lang/String;)V", "GetOnAdEnd_Ljava_lang_String_Handler:Com.Zenteza.Warren.IPlayAdCallbackInvoker, lorlabex")]
		void OnAdEnd (string p0);
		
		
#pragma warning disable 0618
		[Obsolete ("deprecated")]
		[Register ("onAdEnd", "(Ljava/lang/String;ZZ)V", "GetOnAdEnd_Ljava_lang_String_ZZHandler:Com.Zenteza.Warren.IPlayAdCallbackInvoker, lorlabex")]
		void OnAdEnd (string p0, bool p1, bool p2);
#pragma warning restore 0618
		
		[Register ("onAdLeftApplication", "(Ljava/lang/String;)V", "GetOnAdLeftApplication_Ljava_lang_String_Handler:Com.Zenteza.Warren.IPlayAdCallbackInvoker, lorlabex")]
		void OnAdLeftApplication (string p0);
		
		[Register ("onAdRewarded", "(Ljava/lang/String;)V", "GetOnAdRewarded_Ljava_lang_String_Handler:Com.Zenteza.Warren.IPlayAdCallbackInvoker, lorlabex")]
		void OnAdRewarded (string p0);
		
		[Register ("onAdStart", "(Ljava/lang/String;)V", "GetOnAdStart_Ljava_lang_String_Handler:Com.Zenteza.Warren.IPlayAdCallbackInvoker, lorlabex")]
		void OnAdStart (string p0);
		
		[Register ("onAdViewed", "(Ljava/lang/String;)V", "GetOnAdViewed_Ljava_lang_String_Handler:Com.Zenteza.Warren.IPlayAdCallbackInvoker, lorlabex")]
		void OnAdViewed (string p0);
		
		/// <summary>
		/// The exception is passed as an argument, in the same shape as ILoadAdCallback.OnError.
		/// </summary>
		[Register ("onError", "(Ljava/lang/String;Lcom/zenteza/warren/error/ZentezaException;)V", "GetOnError_Ljava_lang_String_Lcom_zenteza_warren_error_ZentezaException_Handler:Com.Zenteza.Warren.IPlayAdCallbackInvoker, lorlabex")]
		void OnError (string p0, ZentezaException p1);
		
	}
}
