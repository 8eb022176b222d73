/*
 * Declares the Java InitCallback, which receives the outcomes of initialization. It has a
 * no-argument success signal, an error passed as a ZentezaException argument, and a one-string
 * notice that an auto-cache ad is available.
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
	[Register ("com/zenteza/warren/InitCallback", "", "Com.Zenteza.Warren.IInitCallbackInvoker")]
	public interface IInitCallback : IJavaObject {
		
		/// <summary>
		/// Takes one Java string. Nothing in this contract says when this fires relative to
		/// OnSuccess or OnError.
		/// </summary>
		[Register ("onAutoCacheAdAvailable", "(Ljava/lang/String;)V", "GetOnAutoCacheAdAvailable_Ljava_lang_String_Handler:Com.Zenteza.Warren.IInitCallbackInvoker, lorlabex")]
		void OnAutoCacheAdAvailable (string p0);
		
		/// <summary>
		/// The ZentezaException is passed in as an argument, not thrown, so no .NET catch block will
		/// see it.
		/// </summary>
		[Register ("onError", "(Lcom/zenteza/warren/error/ZentezaException;)V", "GetOnError_Lcom_zenteza_warren_error_ZentezaException_Handler:Com.Zenteza.Warren.IInitCallbackInvoker, lorlabex")]
		void OnError (ZentezaException p0);
		
		/// <summary>
		/// The ()V signature means no arguments, so a success call carries no detail; any state the
		/// implementer needs must already be held.
		/// </summary>
		[Register ("onSuccess", "()V", "GetOnSuccessHandler:Com.Zenteza.Warren.IInitCallbackInvoker, lorlabex")]
		void OnSuccess ();
		
	}
}
