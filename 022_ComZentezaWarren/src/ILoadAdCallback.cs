/*
 * Declares the Java LoadAdCallback. It has one success method that takes a string and one failure
 * method that takes a string plus a ZentezaException.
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
	[Register ("com/zenteza/warren/LoadAdCallback", "", "Com.Zenteza.Warren.ILoadAdCallbackInvoker")]
	public interface ILoadAdCallback : IJavaObject {
		
		[Register ("onAdLoad", "(Ljava/lang/String;)V", "GetOnAdLoad_Ljava_lang_String_Handler:Com.Zenteza.Warren.ILoadAdCallbackInvoker, lorlabex")]
		void OnAdLoad (string p0);
		
		/// <summary>
		/// Unlike IInitCallback.OnError, this method puts a string ahead of the exception, in the
		/// same position as OnAdLoad's argument. The exception arrives as a value, so no catch
		/// block sees it.
		/// </summary>
		[Register ("onError", "(Ljava/lang/String;Lcom/zenteza/warren/error/ZentezaException;)V", "GetOnError_Ljava_lang_String_Lcom_zenteza_warren_error_ZentezaException_Handler:Com.Zenteza.Warren.ILoadAdCallbackInvoker, lorlabex")]
		void OnError (string p0, ZentezaException p1);
		
	}
}
